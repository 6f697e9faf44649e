/*
 * Static helpers shaped for LINQ queries over the worktable transfer objects: predicates for
 * Where, selectors for Select and SelectMany, actions for ForEach, and mappers to the common
 * object model. A typical query starts from sockets, keeps those with tip racks, and flattens them
 * into racks and then rack positions. It then keeps positions holding a tip and maps each one to a
 * Position. The helpers share no state; each works on the one object passed in, and only the
 * loading actions change that object.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using DraviTec.Common.ObjectModel.Worktable;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.ObjectModel.DataType;

    /// <summary>
    /// Represents the worktable view model
    /// </summary>
    public partial class WorkTableViewModel : FlexiblePageViewModelBase, IWorkTableViewModel
    {
        /// <summary>
        /// Copies tip availability, label and both coordinates into a new common-model Position;
        /// Row and Column are not set here, so they keep the Position type's defaults.
        /// </summary>
        private static DraviTec.Common.ObjectModel.Worktable.Position MapToPositionObject(PositionTO t)
        {
            return new DraviTec.Common.ObjectModel.Worktable.Position
            {
                IsTipAvailable = t.IsTipAvailable,
                Label = t.Label,
                PosX = t.PositionX,
                PosY = t.PositionY
            };
        }

        /// <summary>
        /// Predicate for sockets: true once the socket holds at least one waste bottle entry, so
        /// sockets with an empty list are dropped by Where.
        /// </summary>
        private static bool FilterWasteBottle(SocketTO s)
        {
            return s.WasteBottleTO.Count > 0;
        }

        private static bool FilterWasteBottleSocket(SocketName s1)
        {
            return s1 == SocketName.WasteBottle;
        }

        /// <summary>
        /// Checks TipRackTO for null before reading Count, so a socket without a rack list is
        /// dropped rather than dereferenced. Example: null gives false, an empty list gives false,
        /// one rack gives true.
        /// </summary>
        private static bool FilterTipRackAndPositionAvailable(SocketTO s)
        {
            return s.TipRackTO != null && s.TipRackTO.Count > 0;
        }

        /// <summary>
        /// Selector for SelectMany over sockets; together with GetPositions it flattens sockets
        /// into racks and then into rack positions.
        /// </summary>
        private static IEnumerable<TipRackTO> GetTipRackPositions(SocketTO t)
        {
            return t.TipRackTO;
        }

        private static IEnumerable<PositionTO> GetPositions(TipRackTO t1)
        {
            return t1.Positions;
        }

        /// <summary>
        /// Keeps only flattened positions that report a tip, usually applied after GetPositions.
        /// </summary>
        private static bool FilterWhereTipAvailableFromEachTipRaclSocket(PositionTO t2)
        {
            return t2.IsTipAvailable;
        }

        private static bool FilterWhereTubeCalibratedFromTubeRack(TubeTO t)
        {
            return t.IsTubeCalibrated;
        }

        private static bool FilterWhereTipRackAndBottleAreAvailable(SocketTO s)
        {
            return s.TipRackTO.Count > 0;
        }

        /// <summary>
        /// Reads the socket's selection flag without changing it, so Where keeps only sockets the
        /// user has selected.
        /// </summary>
        private static bool FilterWhereLoadSocketSelectionisSetToTrue(SocketTO c)
        {
            return c.IsSelected;
        }

        /// <summary>
        /// Maps like MapToPositionObject but also copies Row and Column, so the grid location
        /// survives the mapping.
        /// </summary>
        private static DraviTec.Common.ObjectModel.Worktable.Position MapToPositionObjectWithCalibration(PositionTO p)
        {
            return new DraviTec.Common.ObjectModel.Worktable.Position
            {
                IsTipAvailable = p.IsTipAvailable,
                Label = p.Label,
                PosX = p.PositionX,
                PosY = p.PositionY,
                Row = p.Row,
                Column = p.Column
            };
        }

        private static DraviTec.Common.ObjectModel.Worktable.Position MapToPosition(PositionTO p)
        {
            return new DraviTec.Common.ObjectModel.Worktable.Position
            {
                IsTipAvailable = p.IsTipAvailable,
                Label = p.Label,
                PosY = p.PositionY,
                PosX = p.PositionX,
                Row = p.Row,
                Column = p.Column
            };
        }

        private static bool FilterWhereWasteBottleAreAvailable(SocketTO s)
        {
            return s.WasteBottleTO.Count > 0;
        }

       private static bool FilterWhereWasteTipSocketTORackIsSetTrue(SocketTO w)
        {
            return w.IsSelected;
        }

        /// <summary>
        /// Sets IsLoaded on the tube passed in and returns nothing, so used with ForEach it changes
        /// the tubes in the source list in place.
        /// </summary>
        private static void SetTipIsLoaded(TubeTO t)
        {
            t.IsLoaded = true;
        }

        /// <summary>
        /// Marks the given plate as loaded in place; the change is visible through every reference
        /// to that plate.
        /// </summary>
        private static void LoadPlateToBoth(PlateTO t)
        {
            t.IsLoaded = true;
        }

        private static void LoadPlateToBoth2(PlateTO t)
        {
            t.IsLoaded = true;
        }

        private static bool FilterWhereProcessingBlockAvailable(SocketTO s)
        {
            return s.TipRackTO.Count > 0;
        }

        private static DraviTec.Common.ObjectModel.Worktable.Position MapToPositionObjectWith(PositionTO p)
        {
            return new DraviTec.Common.ObjectModel.Worktable.Position
            {
                IsTipAvailable = p.IsTipAvailable,
                Label = p.Label,
                PosX = p.PositionX,
                PosY = p.PositionY,
                Row = p.Row,
                Column = p.Column
            };
        }

        /// <summary>
        /// Returns PlateId as it stands, for use as a Select projection; the method itself removes
        /// no plates and passes a null id through.
        /// </summary>
        private static string ExcludeNullPlateV2(PlateTO i)
        {
            return i.PlateId;
        }

        private static string ExcludeNullPlate(PlateTO p)
        {
            return p.PlateId;
        }

        private static bool FilterOnlyRackAvailable(SocketTO s)
        {
            return s.TipRackTO.Count >0;
        }

        /// <summary>
        /// Key selector returning the X coordinate, usable with OrderBy, Min or Max over positions.
        /// </summary>
        private static double GetpositionX(PositionTO p)
        {
            return p.PositionX;
        }

        private static double GetpositionY(PositionTO p)
        {
            return p.PositionY;
        }

        /// <summary>
        /// Overload taking a socket instead of a position; a method-group call binds to one
        /// overload or the other by the element type of the sequence being filtered.
        /// </summary>
        private static bool FilterWhereTipAvailableFromEachTipRaclSocket(SocketTO s)
        {
            return s.TipRackTO.Count > 0;
        }

        /// <summary>
        /// Projection returning a rack's TipRackId, for example to gather the ids of racks
        /// flattened from sockets.
        /// </summary>
        private static string GetRackId(TipRackTO p)
        {
            return p.TipRackId;
        }

        private static string GetRackId2(TipRackTO p)
        {
            return p.TipRackId;
        }

        private static string ExcludeNullPlate1(PlateTO p)
        {
            return p.PlateId;
        }

        private static string ExcludeNullPlate2(PlateTO p)
        {
            return p.PlateId;
        }

        private static string ExcludeNullPlate3(PlateTO p)
        {
            return p.PlateId;
        }

        private static string ExcludeNullPlate4(PlateTO p)
        {
            return p.PlateId;
        }

        /// <summary>
        /// Filters the available sockets
        /// </summary>
        /// <param name="s">Socket Transfer object</param>
        /// <returns>Filtered Value</returns>
        private static bool FilterOnlyAvilableSockets(SocketTO s)
        {
            return s.IsAvailable;
        }

        /// <summary>
        /// Returns IsLoaded directly, so Where keeps the sockets whose IsLoaded flag is true.
        /// </summary>
        private static bool FilterUnLoadedSockets(SocketTO s)
        {
            return s.IsLoaded;
        }

        /// <summary>
        /// Filters where tip racks are avilable
        /// </summary>
        /// <param name="s">Socket</param>
        /// <returns>Filtered Result</returns>
        private static bool FilterAvailability(SocketTO s)
        {
            // Same null-then-count test as FilterTipRackAndPositionAvailable: a socket with a null
            // or empty rack list yields false.
            return s.TipRackTO != null && s.TipRackTO.Count > 0;
        }

        /// <summary>
        /// Gets the tip rack from the socket
        /// </summary>
        /// <param name="s">Socket to query the tip racks from</param>
        /// <returns>Tip rack list</returns>
        private static IEnumerable<TipRackTO> GrabTipRackPositions(SocketTO s)
        {
            // Hands back the socket's rack list itself, so SelectMany enumerates that same list.
            return s.TipRackTO;
        }
        /// <summary>
        /// Filters respective wasted bottle
        /// </summary>
        /// <param name="s">Socket to filter the waste bottle</param>
        /// <returns>Bool(true/false)</returns>
        private static bool FilterWasteBottleV2(SocketTO s)
        {
            return s.WasteBottleTO.Count > 0;
        }

        /// <summary>
        /// Filters respective tip chute
        /// </summary>
        /// <param name="s">Socket to filter the tip chute</param>
        /// <returns>Bool(true/false)</returns>
        private static bool FilterTipChute(SocketTO s)
        {
            // True when the socket carries at least one tip chute entry.
            return s.TipChuteTO.Count > 0;
        }

        /// <summary>
        /// Filters respective wasted bottle
        /// </summary>
        /// <param name="s">Socket to filter the waste bottle</param>
        /// <returns>Bool(true/false)</returns>
        private static bool FilterPlateStation1(SocketTO s)
        {
            // Guards the waste bottle list against null before counting it, so a socket with no
            // list yields false.
            return s.WasteBottleTO != null && s.WasteBottleTO.Count > 0;
        }

        private static  DraviTec.Common.ObjectModel.Worktable.Position MapToPositionObjectV2(PositionTO t)
        {
            return new DraviTec.Common.ObjectModel.Worktable.Position
            {
                IsTipAvailable = t.IsTipAvailable,
                Label = t.Label,
                PosX = t.PositionX,
                PosY = t.PositionY
            };
        }

        /// <summary>
        /// Builds a common-model Tube from five fields of the transfer object; the tube's IsLoaded
        /// and IsTubeCalibrated flags are not part of this mapping.
        /// </summary>
        private static DraviTec.Common.ObjectModel.Worktable.Tube MapToTubeObject(TubeTO s)
        {
            DraviTec.Common.ObjectModel.Worktable.Tube tube = new DraviTec.Common.ObjectModel.Worktable.Tube
            {
                TubeId = s.TubeID,
                Name = s.Name,
                Liquid = s.Liquid,
                Capacity = s.Capacity,
                Position = s.Position
            };
            return tube;
        }

    }
}
