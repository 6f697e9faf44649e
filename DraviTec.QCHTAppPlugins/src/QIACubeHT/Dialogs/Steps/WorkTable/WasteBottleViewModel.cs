namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    #region Usings...

    using System;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.ObjectModel;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.Controls.PlateControls;
    using DraviTec.Common.ObjectModel.Worktable;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    #endregion



    /// <summary>
    /// View model of the waste bottle worktable step.
    /// </summary>
    public class WasteBottleViewModel : ViewModelBase, IWasteBottleViewModel
    {
        #region Private members

        WorkTableTO _workTable;
        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WasteBottleViewModel"/> class.
        /// </summary>
        /// <param name="container">The IUnityContainer instance to be injected.</param>
        public WasteBottleViewModel(IUnityContainer container)
            : base(container)
        {
            // The step title comes from localized resources.
            DisplayName = Resources.Labels.DisplayName_WasteBottle_Worktable;

           
        }

        #endregion


        #region Virtual Methods
        /// <summary>
        /// Called before starting to process a particular step.
        /// This is intended to be virtual, so that a derived class
        /// might add code which is required to fulfill the step.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        /// <summary>
        /// Called when entering any step.
        /// This is intended to be virtual, so that a derived class
        /// might add code which is required to fulfill the step.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            
        }

        /// <summary>
        /// Called when exiting any step.
        /// This is intended to be virtual, so that a derived class
        /// might add code which is required to fulfill the step.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
           
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the selected socket.
        /// </summary>
        /// <value>The selected socket.</value>
        public SocketTO SelectedSocket
        {          
            get
            {
                RalsatraObservableList<SocketTO> list = Worktable.Sockets;             
                // Returns the first socket with IsSelected true, or null when none is selected or
                // the list is empty. Worktable must be set before this is read.
                return (from c in list where c.IsSelected == true select c).FirstOrDefault();

            }

        }

        /// <summary>
        /// Gets the name of the selected socket.
        /// </summary>
        /// <value>The name of the selected socket.</value>
        public string SelectedSocketName
        {
            get
            {
                // When no socket is selected there is no name. This takes the first entry of the socket's
                // SocketName sequence; an empty sequence passes the default value, and
                // Enum.GetName then returns null unless a member has that value.
                SocketTO socket = SelectedSocket;
                if (socket == null)
                {
                    return null;
                }
                return Enum.GetName(typeof(SocketName), (from c in socket.SocketName select c).FirstOrDefault());
            }
        }

        /// <summary>
        /// Gets or sets the worktable.
        /// </summary>
        /// <value>The worktable.</value>
        public WorkTableTO Worktable
        {
            get { return _workTable; }
            set
            {
                _workTable = value;
                // SelectedSocket and SelectedSocketName have no setters and are computed from
                // Worktable, so their change notices are raised here. The notices fire even when
                // the same instance is assigned again.
                OnPropertyChanged("SelectedSocket");
                OnPropertyChanged("Worktable");
                OnPropertyChanged("SelectedSocketName");
            }
        }

        /// <summary>
        /// Reevaluates whether the commands can be executed.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        #endregion
    }
}
