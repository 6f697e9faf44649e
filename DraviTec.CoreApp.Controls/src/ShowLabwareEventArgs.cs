namespace DraviTec.CoreApp.Controls
{
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// The argument of the <see cref="ShowLabwareEvent" />: the labware to show.
    /// </summary>
    public class ShowLabwareEventArgs
    {
        public ShowLabwareEventArgs(IRalsatraObservableList<LabwareTO> labwareTO)
        {
            this.LabwareTO = labwareTO;
        }

        public IRalsatraObservableList<LabwareTO> LabwareTO { get; private set; }
    }
}
