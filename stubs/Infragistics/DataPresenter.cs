// Stand-in for Infragistics' WPF DataPresenter, which no registry here serves: only the members
// that src/ uses. It builds the field layout of its records and raises FieldLayoutInitialized;
// it draws nothing.
using Infragistics.Windows.DataPresenter.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]

namespace Infragistics.Windows.DataPresenter
{
    public class XamDataGrid : Control
    {
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(
            "DataSource", typeof(IEnumerable), typeof(XamDataGrid),
            new PropertyMetadata(null, (d, e) => ((XamDataGrid)d).OnDataSourceChanged((IEnumerable)e.NewValue)));

        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public List<FieldLayout> FieldLayouts { get; } = new List<FieldLayout>();

        public event EventHandler<FieldLayoutInitializedEventArgs> FieldLayoutInitialized;

        void OnDataSourceChanged(IEnumerable records)
        {
            object first = records?.Cast<object>().FirstOrDefault();
            if (first == null)
                return;

            Type recordType = first.GetType();
            FieldLayout layout = new FieldLayout { Key = recordType };
            // Fields come only from the first record's type, and a collection property such as a
            // child list becomes one more plain field, whereas the real XamDataGrid also builds
            // child field layouts for such properties to show nested records.
            foreach (var property in recordType.GetProperties())
                layout.Fields.Add(new UnboundField { Name = property.Name, BindingPath = new PropertyPath(property.Name) });
            FieldLayouts.Add(layout);
            FieldLayoutInitialized?.Invoke(this, new FieldLayoutInitializedEventArgs(layout));
        }
    }

    public class FieldLayout
    {
        public object Key { get; set; }
        public object Description { get; set; }
        public string ParentFieldName { get; set; }
        public object ParentFieldLayoutKey { get; set; }
        public List<UnboundField> Fields { get; } = new List<UnboundField>();
    }

    public class UnboundField
    {
        public string Name { get; set; }
        public PropertyPath BindingPath { get; set; }
        public FieldLength Width { get; set; }
        public bool IsExpandable { get; set; }
    }

    public enum FieldLengthUnitType
    {
        Pixels
    }

    public struct FieldLength
    {
        public FieldLength(double value, FieldLengthUnitType unitType)
        {
            Value = value;
            UnitType = unitType;
        }

        public double Value { get; }
        public FieldLengthUnitType UnitType { get; }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class FieldLayoutInitializedEventArgs : EventArgs
    {
        public FieldLayoutInitializedEventArgs(FieldLayout fieldLayout)
        {
            FieldLayout = fieldLayout;
        }

        public FieldLayout FieldLayout { get; }
    }
}
