/*
 * Builds a two-level sample data set and shows it in a XamDataGrid whose columns are created in
 * code instead of being generated from properties. The window creates a ViewModel and makes it the
 * DataContext. When the grid initializes its top-level field layout, the handler replaces that
 * layout's fields with one unbound column per entry in the first row's Values. If the first row
 * has child rows, it also adds an expandable ChildRows field and a separate child layout. Column
 * counts are read from the first row only, so a later row with a longer Values array gets no extra
 * columns.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace WpfApplication1
{
    public class ViewModel
    {
        public class Row
        {
            public List<Row> ChildRows { get; set; }
            public string[] Values { get; set; }
        }

        public ViewModel()
        {
            Rows = new List<Row>();
            // Six parent rows, each holding the values "a", "b", "c".
            for (int row = 0; row < 6; ++row)
            {
                Row parentRow = new Row{
                    Values = new[]{"a", "b", "c"},
                    ChildRows = new List<Row>()
                };
                // The bound is inclusive, so col runs 0 to 3 and each parent gets four child rows.
                for (int col = 0; col <= 3; ++col)
                {
                    // Child rows leave ChildRows null, so there is no third level.
                    Row childRow = new Row
                    {
                        Values = new[] { "1", "2", "3" },
                    };
                    parentRow.ChildRows.Add(childRow);
                }
                Rows.Add(parentRow);
            }
        }

        List<Row> _rows;
        public List<Row> Rows
        {
            get
            {
                return _rows;
            }

            set
            {
                _rows = value;
            }
        }
    }

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        ViewModel vm;

        public MainWindow()
        {
            InitializeComponent();

            vm = new ViewModel();

            this.DataContext = vm;
        }

        private void XamDataGrid_FieldLayoutInitialized(object sender, FieldLayoutInitializedEventArgs e)
        {
            // The grid raises this event for the nested layout added below as well; its fields are set there.
            if (e.FieldLayout.ParentFieldName == "ChildRows")
                return;

            // Clearing removes any fields already in the layout, so only the indexed columns added
            // below are shown.
            e.FieldLayout.Fields.Clear();

            // First() throws if Rows is empty.
            var firstRow = vm.Rows.First();

            for (int i = 0; i < firstRow.Values.Count(); ++i)
            {
                // For i = 1 this gives the field "Col[1]", bound to Values[1], which shows "b" for
                // every parent row.
                UnboundField colField = new UnboundField {
                    Name = string.Format("Col[{0}]", i),
                    BindingPath = new PropertyPath(string.Format("Values[{0}]", i)),
                    Width = new FieldLength(100,FieldLengthUnitType.Pixels)
                };
                e.FieldLayout.Fields.Add(colField);
            }

            if (firstRow.ChildRows != null)
            {
                UnboundField childRowsField = new UnboundField
                    {
                        Name = "ChildRows",
                        BindingPath = new PropertyPath("ChildRows"),
                        Width = new FieldLength(100, FieldLengthUnitType.Pixels),
                        IsExpandable = true
                    };
                // The child columns also come from the first child only, and First() throws if
                // that list is empty.
                var firstChildRow = firstRow.ChildRows.First();
                e.FieldLayout.Fields.Add(childRowsField);


                FieldLayout childLayout = new FieldLayout();
                childLayout.Description = "ChildRows";
                // ParentFieldName and ParentFieldLayoutKey link this layout to the ChildRows field
                // of the layout being initialized, so expanded child records use the ChildCol
                // columns.
                childLayout.ParentFieldName = "ChildRows";
                childLayout.ParentFieldLayoutKey = e.FieldLayout.Key;
                for (int ci = 0; ci < firstChildRow.Values.Count(); ++ci)
                {
                    UnboundField colField = new UnboundField
                    {
                        Name = string.Format("ChildCol[{0}]", ci),
                        BindingPath = new PropertyPath(string.Format("Values[{0}]", ci)),
                        Width = new FieldLength(100,FieldLengthUnitType.Pixels)
                    };
                    childLayout.Fields.Add(colField);
                }
                dataGrid.FieldLayouts.Add(childLayout);

            }
        }
    }
}
