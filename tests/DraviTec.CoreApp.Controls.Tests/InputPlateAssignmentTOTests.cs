/*
 * Tests the flags derived on the input plate assignment: Target builds a target, selected or not,
 * optionally holding one IC entry, and the tests add targets and change properties, reading
 * IsAssignEnabled, IsICSelected and SelectAllTargetCheckBox after each step.
 */
namespace DraviTec.CoreApp.Controls.Tests
{
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using Xunit;

    public class InputPlateAssignmentTOTests
    {
        private static InputPlateTargetTO Target(bool isSelected, bool withIC)
        {
            var target = new InputPlateTargetTO { IsSelected = isSelected };
            if (withIC)
            {
                target.TargetList.Add(new TargetTO { TargetType = TargetType.IC });
            }

            return target;
        }

        [Fact]
        public void AssignNeedsAPositionAndASelectedTargetAndAnICSourceForAnICTarget()
        {
            var assignment = new InputPlateAssignmentTO();
            assignment.CompositeTargetTos.Add(Target(true, true));
            // A selected target is not enough without a selected position.
            Assert.False(assignment.IsAssignEnabled);

            assignment.IsPositionSelected = true;
            // The selected target holds an IC entry, so IC counts as selected, and assigning then
            // also needs AddICToReaction.
            Assert.True(assignment.IsICSelected);
            Assert.False(assignment.IsAssignEnabled);

            assignment.AddICToReaction = true;
            Assert.True(assignment.IsAssignEnabled);
        }

        [Fact]
        public void SelectAllIsTrueOnlyWhenEveryTargetIsSelectedAndSettingItSelectsAll()
        {
            var assignment = new InputPlateAssignmentTO();
            // With no targets the select-all flag reads false.
            Assert.Equal(false, assignment.SelectAllTargetCheckBox);

            assignment.CompositeTargetTos.Add(Target(true, false));
            assignment.CompositeTargetTos.Add(Target(false, false));
            Assert.Equal(false, assignment.SelectAllTargetCheckBox);

            // The setter pushes the selection down to every target.
            assignment.SelectAllTargetCheckBox = true;
            Assert.Equal(true, assignment.SelectAllTargetCheckBox);
            Assert.All(assignment.CompositeTargetTos, t => Assert.True(t.IsSelected));
        }
    }
}
