/*
 * Checks that Name can be cleared with null after a padded value, and that it then reads back as
 * null.
 */
using DraviTec.Common.ObjectModel.Labware;
using Xunit;

namespace DraviTec.Common.ObjectModel.Tests
{
    public class LabwareBrowserFilterOptionTests
    {
        [Fact]
        public void ANameFilterCanBeClearedWithNull()
        {
            var filterOption = new LabwareBrowserFilterOption { Name = " Plate " };

            filterOption.Name = null;

            Assert.Null(filterOption.Name);
        }
    }
}
