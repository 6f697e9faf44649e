/*
 * Groups a worktable's sockets, waste bottle and tip chute in one serializable model object.
 */
using System;

using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
  [Serializable]
  public class WorktableSetup : ObjectModelBase
  {
    #region Constructors

    public WorktableSetup()
    {
      // The list is created here and its setter is private, so Sockets is non-null after
      // construction and callers add to it rather than replace it.
      this.Sockets = new RalsatraObservableList<WorktableSocket>();
    }
    #endregion

    #region Properties

    public RalsatraObservableList<WorktableSocket> Sockets { get; private set; }

    public WasteBottle WasteBottle { get; set; }

    public string TipChute { get; set; }

    #endregion
  }
}
