using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreApp.CommonDialogs.Home.TransferObject
{
    /// <summary>
    /// Carries the well positions shown in the clogging dialog.
    /// </summary>
    [Serializable]
    public class CloggingDialogTO : ObjectModelBase
    {
        #region Fields

        private IRalsatraObservableList<Position> wellPositionList;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CloggingDialogTO" /> class.
        /// </summary>
        public CloggingDialogTO()
        {
            // Starts with an empty list, so WellPositionList is never null after construction.
            this.WellPositionList = new RalsatraObservableList<Position>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the Clogging Well Position List.
        /// </summary>
        /// <value>The Whell Clogging Position List.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "PP:WCF needs setter.")]
        [DataMember]
        public IRalsatraObservableList<Position> WellPositionList
        {
            get { return this.wellPositionList; }

            // The setter is protected, so only this class, derived classes or serialization can
            // replace the list; callers change its contents.
            protected set
            {
                this.wellPositionList = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Deeps the clone.
        /// </summary>
        /// <returns>Returns clone object instance.</returns>
        public CloggingDialogTO DeepClone()
        {
            // Cloning is delegated to ObjectModelBase; the cast relies on that clone keeping the
            // runtime type.
            return (CloggingDialogTO)this.Clone();
        }

        /// <summary>
        /// Deeps the clone without persistence information.
        /// </summary>
        /// <returns>Returns clone object instance.</returns>
        public CloggingDialogTO DeepCloneWithoutPersistenceInformation()
        {
            return (CloggingDialogTO)this.CloneWithoutPersistenceInformation();
        }
        #endregion
    }
}
