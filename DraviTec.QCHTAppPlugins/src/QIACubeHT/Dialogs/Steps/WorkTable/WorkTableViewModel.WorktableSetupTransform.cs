/*
 * Maps the sockets the instrument reports onto the planned worktable setup, and handles this
 * page's teardown. TransformIntoWorktableSetup may first mark the waste as emptied on Controller.
 * It then walks each planned socket, finds the reported socket at the same position and fills in
 * the planned socket's content and type. Tip racks and tube adapters are built from the reported
 * data, while plates, filter adapters and plate adapters are loaded through Controller. OnDispose
 * closes the proxies held in shared fields, and UnSubscribeCoreEngineSynchronousEvent detaches
 * ShowMessage from the core engine message event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Threading;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Enums;
using DraviTec.Common.ObjectModel.Worktable;
using Position = DraviTec.Common.ObjectModel.Worktable.Position;
using SocketName = DraviTec.Common.ObjectModel.Worktable.SocketName;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using ErrorSeverity = DraviTec.Common.ObjectModel.Enums.ErrorSeverity;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
  public partial class WorkTableViewModel : Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard.FlexiblePageViewModelBase, IWorkTableViewModel
  {
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
    Justification = "BM: required")]
    void TransformIntoWorktableSetup()
    {
      #region Waste Options      
      // The socket loop below is nested inside this check too, so when CommonOn(944) is false or
      // Sockets is null, no planned socket gets content or type.
      if (CommonOn(944) && !(Worktable.Sockets is null))
      {
        SocketTO wasteSocketTO = Worktable.Sockets.Where(ro => ro.SocketType == global::DraviTec.Common.ObjectModel.Worktable.SocketType.Waste).FirstOrDefault();
        if (!(wasteSocketTO is null))
        {
          // Only the first waste bottle is checked, and a missing bottle yields null and so false.
          // IsWasteEmpty is set only while the controller still reports IsWasteNonempty as true.
          if (wasteSocketTO.WasteBottleTO.FirstOrDefault()?.IsEmptied == true && Controller.IsWasteNonempty)
            Controller.IsWasteEmpty = true;
        }
      #endregion
      foreach( WorktableSocket plannedSocket in _worktableSetup.GetAllSockets())
      {

        // Matching is by position and takes the first hit; a planned socket with no reported
        // counterpart keeps its current content and type.
        SocketTO socketTO = Worktable.Sockets.Where(to => to.Position == plannedSocket.Position).FirstOrDefault();

        TipRack tipRack = null;
        if(!(socketTO is null))
        {

        // Unlike the blocks below, this one checks neither socket type nor name, so any socket
        // that reports a tip rack gets one, and only the first tip rack is used. A later matching
        // block can still replace this content.
        if (socketTO.TipRackTO != null && socketTO.TipRackTO.Count > 0)
        {
          TipRackTO tipRackTO = socketTO.TipRackTO.FirstOrDefault();

          tipRack = new TipRack()
          {
            TipRackId = tipRackTO.TipRackId,
            Name = tipRackTO.Name,
            RequiredTipCount = tipRackTO.RequiredTipCount,
            TipId = tipRackTO.TipId,
            TipName = tipRackTO.TipName
          };

          // Rack positions are converted one by one through TransformHelper.
          tipRack.PositionList.AddRange(tipRackTO.Positions.Select(to => TransformHelper.Transform(to)));
          plannedSocket.SocketContent = tipRack;
          plannedSocket.SocketType = socketTO.SocketType;
        }

        // The blocks are separate ifs rather than else-ifs, so the last one that matches wins. The
        // name check compares the planned name string with the enum name of the first reported
        // SocketName.
        if (socketTO.SocketType == global::DraviTec.Common.ObjectModel.Worktable.SocketType.Filter && plannedSocket.SocketName == Enum.GetName(typeof(SocketName), socketTO.SocketName.FirstOrDefault()))
        {
          // When the controller returns no filter adapter, a filter plate is loaded instead.
          plannedSocket.SocketContent = Controller.LoadFilterAdapter();
          if (plannedSocket.SocketContent == null)
              {
                plannedSocket.SocketContent = Controller.LoadFilterPlate();
              }
     
          plannedSocket.SocketType = socketTO.SocketType;
        }
        if (socketTO.SocketType == global::DraviTec.Common.ObjectModel.Worktable.SocketType.Input && plannedSocket.SocketName == Enum.GetName(typeof(SocketName), socketTO.SocketName.FirstOrDefault()))
        {
          if (socketTO.PlateTO.Count > 0)
          {
            plannedSocket.SocketContent = Controller.LoadInputPlate();
            plannedSocket.SocketType = socketTO.SocketType;
          }
          else
          {
            plannedSocket.SocketContent = Controller.LoadInputPlateWithAdapter();
            plannedSocket.SocketType = socketTO.SocketType;
          }
        }

        if ((socketTO.SocketType == global::DraviTec.Common.ObjectModel.Worktable.SocketType.Output || socketTO.SocketType == global::DraviTec.Common.ObjectModel.Worktable.SocketType.Shared) && plannedSocket.SocketName == Enum.GetName(typeof(SocketName), socketTO.SocketName.FirstOrDefault()))
        {
          // Shared sockets always take this branch and are stored as Output. The else branch is
          // reached only by Output sockets with no reported plate, so its type is Output as well.
          if (socketTO.PlateTO.Count > 0 || socketTO.SocketType == global::DraviTec.Common.ObjectModel.Worktable.SocketType.Shared)
          {            
            plannedSocket.SocketContent = Controller.LoadOutputPlate();
            plannedSocket.SocketType = global::DraviTec.Common.ObjectModel.Worktable.SocketType.Output;
          }
          else
          {
            plannedSocket.SocketContent = Controller.LoadOutputPlateWithAdapter();
            plannedSocket.SocketType = socketTO.SocketType;
          }
        }

        // A tube adapter is built only when the reported adapter holds at least one tube. Its id,
        // name, origin and converted tubes are copied.
        if (socketTO.AdapterTO != null && socketTO.AdapterTO.Tubes.Count > 0 && socketTO.SocketType == global::DraviTec.Common.ObjectModel.Worktable.SocketType.Tube && plannedSocket.SocketName == Enum.GetName(typeof(SocketName), socketTO.SocketName.FirstOrDefault()))
        {
          AdapterTO adapterTO = socketTO.AdapterTO;
          Adapter adapter = new Adapter();          
          adapter.AdapterId = adapterTO.AdapterId;
          adapter.Name = adapterTO.Name;
          adapter.OriginX = adapterTO.OriginX;
          adapter.OriginY = adapterTO.OriginY;
          adapter.Tubes.AddRange(adapterTO.Tubes.Select(to => TransformHelper.Transform(to)));
          plannedSocket.SocketContent = adapter;
          plannedSocket.SocketType = socketTO.SocketType;
        }
      }
    }
      }
    }
    /// <summary>
    /// Validation stays switched on for this page whatever its state.
    /// </summary>
    protected override bool IsValidationActive()
    {
      return true;
    }

    #region Events Handling/Subscribe Publish Etc.,
    void UnSubscribeCoreEngineSynchronousEvent(UnsubscribeCoreEngineEventArgs args)
    {
      // Removing the ShowMessage handler stops core engine synchronous messages from reaching this
      // view model.
      _eventAggregator.GetEvent<global::DraviTec.CoreApp.Infrastructure.Events.CoreEngineSynchronousMessageEvent>().Unsubscribe(this.ShowMessage);
    }
    #endregion
    protected override void OnDispose()
    {
      // Base teardown runs before any proxy is closed.
      base.OnDispose();

      // Each proxy is closed only if it is set, and its field is then cleared, so a second dispose
      // skips it.
      if (_coreEngineRunPlanningProxy != null)
      {
        this.CloseConnection(_coreEngineRunPlanningProxy);
        _coreEngineRunPlanningProxy = null;
      }
      if (_coreEngineCalibrationProxy != null)
      {
        this.CloseConnection(_coreEngineCalibrationProxy);
        _coreEngineCalibrationProxy = null;
      }
      if (_coreEngineLabwareManagementProxy != null)
      {
        this.CloseConnection(_coreEngineLabwareManagementProxy);
        _coreEngineLabwareManagementProxy = null;
      }
      if (_runControlProxy != null)
      {
        this.CloseConnection(_runControlProxy);
        _runControlProxy = null;
      }
    }
  }
}
