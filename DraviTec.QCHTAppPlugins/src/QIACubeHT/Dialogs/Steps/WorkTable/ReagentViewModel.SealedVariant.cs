/*
 * Holds a work table transfer object for a view and derives from it the first selected socket and
 * that socket's enum name, both recomputed on every read with nothing cached. Assigning Worktable
 * is the only place that raises change notifications, and it raises them for the table and both
 * derived properties so bound views re-read all three together. The lifecycle overrides and
 * command reevaluation only pass through to the base view model.
 */
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.ObjectModel.DataType;
using System;
using System.ComponentModel;
using System.Linq;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Foundation.Resources;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// Viewmodel for the Worktable definitions for Reagents. 
    /// </summary>
    public sealed class ReagentViewModel : ViewModelBase, IReagentViewModel
    {
        #region Fields

        /// <summary>
        /// Backing store for Worktable; write it only through the setter so the notifications for
        /// the derived properties are not skipped.
        /// </summary>
        private WorkTableTO _useWorktable;

        #endregion Fields

        #region Constructor for ReagentViewModel

        /// <summary>
        /// Constructor for ReagentViewModel.
        /// </summary>
        public ReagentViewModel(IUnityContainer container)
            : base(container)
        {
            CreateLocalCommands();
            // The tab caption comes from the localized resource labels.
            DisplayName = Resources.Labels.DisplayName_ReagentType;
        }

        #endregion Constructor for ReagentViewModel

        #region Protected methods overrided from base

        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
        }

        protected override void OnRelease()
        {
            base.OnRelease();
        }

        #endregion Protected methods overrided from base

        #region Public Properties

        public SocketTO SelectedSocket
        {
            get
            {
                // Keeps the sockets flagged as selected in collection order; if several are
                // flagged the first one wins, and if none is flagged the result is null.
                var socketTO = Worktable.Sockets.Where(c => c.IsSelected == true);
                return socketTO.FirstOrDefault();                                                                    
            }
        }

        public string SelectedSocketName
        {
            get
            {
                var socket = SelectedSocket;
                if (socket == null)
                {
                    return null;
                }
                // Converts the first entry of the socket's SocketName collection to its enum
                // member name; Enum.GetName returns null when that value matches no member.
                return Enum.GetName(typeof(SocketName),socket.SocketName.FirstOrDefault());                
            }
        }

        public WorkTableTO Worktable
        {
            get
            {                                                                                              
                return _useWorktable;
            }

            set
            {
                _useWorktable = value;
                OnPropertyChanged("Worktable");
                // SelectedSocket and SelectedSocketName have no fields of their own and are
                // computed from Worktable, so they are announced here; toggling a socket's
                // IsSelected flag by itself raises nothing from this class.
                OnPropertyChanged("SelectedSocket");
                OnPropertyChanged("SelectedSocketName");
            }
        }
        #endregion Public Properties

        #region Private and Protected Methods

        /// <summary>
        /// Create all the commands of this viewmodel.
        /// </summary>
        private void CreateLocalCommands()
        {            
        }

        /// <summary>
        /// Reevaluate associated RelayCommands (CanExecute).
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();            
        }

        #endregion Private and Protected Methods            
    }
}
