using Xunit;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The pipettor-head step's template selector, followed through its compiled code (a
    /// DataTemplateSelector is WPF).
    /// </summary>
    public class CyclePipettorHeadTemplateSelectorTests
    {
        [Fact]
        public void TheCloseLidStepIsShownWithTheCloseLidView()
        {
            Assert.Equal("CloseLidTemplate", UVLampTemplateSelectorTests.TemplateFor("CyclePipettorHead.CyclePipettorHeadTemplateSelector", (int)CyclePipettorHeadState.CloseLid));
            Assert.Equal("CloseLidTemplate", UVLampTemplateSelectorTests.TemplateFor("CyclePipettorHead.CyclePipettorHeadTemplateSelector", (int)CyclePipettorHeadState.LidOpen));
            Assert.Equal("MoreStepsAheadTemplate", UVLampTemplateSelectorTests.TemplateFor("CyclePipettorHead.CyclePipettorHeadTemplateSelector", (int)CyclePipettorHeadState.MoreStatesAhead));
        }
    }
}
