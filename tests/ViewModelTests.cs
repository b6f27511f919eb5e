/*
 * Checks that a freshly constructed ViewModel holds six parent rows, each with four child rows.
 */
using Xunit;

namespace WpfApplication1.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void RowsHoldSixParentsOfFourChildRowsEach()
        {
            var vm = new ViewModel();

            Assert.Equal(6, vm.Rows.Count);
            Assert.All(vm.Rows, row =>
            {
                // xUnit compares the sequences element by element, so both the order and the count
                // of values must match.
                Assert.Equal(new[] { "a", "b", "c" }, row.Values);
                Assert.Equal(4, row.ChildRows.Count);
                Assert.All(row.ChildRows, child => Assert.Equal(new[] { "1", "2", "3" }, child.Values));
            });
        }
    }
}
