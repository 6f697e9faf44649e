using System;
using System.Collections.Generic;
using System.Linq;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using Mono.Cecil;
using Xunit;
using static DraviTec.CoreApp.CommonDialogs.Tests.CompiledCode;

namespace DraviTec.QCHTAppPlugins.Tests
{
    /// <summary>
    /// The worktable page's planning pass: the socket names it reads back as socket names, and what
    /// the page is made with, followed through its compiled code (its dialogs name WPF types).
    /// </summary>
    public class WorktablePageTests
    {
        [Fact]
        public void TheSocketsOfAWorktableSetupAndOfTheDeckAreSocketNames()
        {
            // The controller finds an experiment's tip racks by the names of its worktable setup's
            // sockets, and the page puts a socket on the deck for each deck socket not planned.
            var names = new WorktableSetup().GetAllSockets().Select(socket => socket.SocketName)
                .Concat(Enum.GetNames(typeof(QCHTSocketName)));

            Assert.All(names, name => Assert.True(Enum.IsDefined(typeof(SocketName), name), name));
        }

        [Fact]
        public void TheWorktablePagePlansShowsAFailedPlanAndClosesItsBusyDialog()
        {
            TypeDefinition page = Type("DraviTec.QCHTAppPlugins", "DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable.WorkTableViewModel");
            ISet<FieldDefinition> made = Fields(Method(page, ".ctor"), true);

            // The end of a pass sorts the sockets (which the wizard's Next reads) and re-evaluates
            // the commands; a failed pass shows its message in the error dialog.
            AssertMadeWith(made, Fields(page.Properties.Single(p => p.Name == "SortedSockets").GetMethod, false));
            AssertMadeWith(made, OfType(Fields(Method(page, "ReevaluateCommandsCanExecute"), false), "RalsatraCommand"));
            AssertMadeWith(made, OfType(Fields(Method(page, "OnCompleteWorktablePlan"), false), "IErrorDialogViewModel"));

            // The busy dialog the end of a pass closes is the one the pass opened, and the wait
            // handle leaving the page closes is the one its activation made.
            AssertMadeWith(OfType(Fields(Method(page, "OnViewLoaded"), true), "IBusyDialogViewModel"), OfType(Fields(Method(page, "CloseBusyDialog"), false), "IBusyDialogViewModel"));
            AssertMadeWith(OfType(Fields(Method(page, "OnActivate"), true), "AutoResetEvent"), OfType(Fields(Method(page, "OnDeactivate"), false), "AutoResetEvent"));
        }

        [Fact]
        public void LeavingTheWorktablePageReleasesTheSocketViewsASocketSelectionMade()
        {
            TypeDefinition page = Type("DraviTec.QCHTAppPlugins", "DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable.WorkTableViewModel");

            // Selecting a socket resolves and activates its view (waste bottle, tip chute, filter,
            // filter output, output, tip rack, reagent, input); leaving the page releases each.
            var views = new HashSet<FieldDefinition>(Fields(Method(page, "Socket_PropertyChanged"), true).Where(field => field.FieldType.Namespace == page.Namespace));

            Assert.Equal(8, views.Count);
            Assert.Subset(Fields(Method(page, "OnDeactivate"), false), views);
        }
    }
}
