using ConfigurationInstaller.RepositoryProxy;
using ConfigurationInstaller.Resources;
using Unity;
using DraviTec.CoreEngine.ObjectModel;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.NH.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

namespace ConfigurationInstaller
{
  public partial class MainWindowViewModel : INotifyPropertyChanged
  {
    /// <summary>
    /// Updates the installed plate lLplate in place from the incoming plate pLEplate, resolving
    /// each linked entity against the installed lists by name or key. Any exception shows
    /// Plate_Update_Error with the incoming PlateId and is rethrown as
    /// ConfigurationCustomException, so the import stops.
    /// </summary>
    private void ModifyExistingPlate(Plate lLplate, Plate pLEplate)
    {
      try
      {
        InstrumentImage instrumentImage = pLEplate.InstrumentImage;
        Category plCategory = pLEplate.Category;
        IList<PlateLayout> pLeplateLayoutList = this.pLEPlateLayoutList;
        Func<PlateLayout, bool> layoutIdPredicate = (Func<PlateLayout, bool>) (plateLayout => plateLayout.Id == pLEplate.PlateLayout.Id);
        PlateLayout plPlateLayout = Enumerable.FirstOrDefault<PlateLayout>(Enumerable.Where<PlateLayout>((IEnumerable<PlateLayout>) pLeplateLayoutList, layoutIdPredicate));
        Manufacturer manufacturer = pLEplate.Manufacturer;
        LiquidContainerSpec liquidContainerSpec = pLEplate.LiquidContainerSpec;
        Shape shape = pLEplate.Shape;
        // Layouts are matched by Name plus GenericLabellingDescription, not by Id, because Ids in
        // the incoming data and the installed database are independent. If plPlateLayout was not
        // found by Id at line 32, it is null here and the catch reports the failure.
        if (lLplate.PlateLayout.Name != plPlateLayout.Name || lLplate.PlateLayout.GenericLabellingDescription != plPlateLayout.GenericLabellingDescription)
        {
          IList<PlateLayout> lLplateLayoutList = this.lLPlateLayoutList;
          Func<PlateLayout, bool> predicate2 = (Func<PlateLayout, bool>) (layout => layout.Name == plPlateLayout.Name && layout.GenericLabellingDescription == plPlateLayout.GenericLabellingDescription);
          // An installed layout with the same name and description is reused, so no duplicate
          // layout is created.
          if (Enumerable.Any<PlateLayout>(Enumerable.Where<PlateLayout>((IEnumerable<PlateLayout>) lLplateLayoutList, predicate2)))
          {
            Plate lLPlate = lLplate;
            IList<PlateLayout> layoutList = this.lLPlateLayoutList;
            Func<PlateLayout, bool> predicate3 = (Func<PlateLayout, bool>) (layout => layout.Name == plPlateLayout.Name && layout.GenericLabellingDescription == plPlateLayout.GenericLabellingDescription);
            PlateLayout matchingLayout = Enumerable.FirstOrDefault<PlateLayout>(Enumerable.Where<PlateLayout>((IEnumerable<PlateLayout>) layoutList, predicate3));
            lLPlate.PlateLayout = matchingLayout;
          }
          else
          {
            // The incoming layout object itself becomes the plate's layout and gets the Id
            // returned by AddNewPlateLayout, so later lookups through lLplate.PlateLayout see the
            // new layout.
            lLplate.PlateLayout = plPlateLayout;
            lLplate.PlateLayout.Id = this.AddNewPlateLayout(plPlateLayout);
            IList<PlatePosition> pLeplatePositionList = this.pLEPlatePositionList;
            Func<PlatePosition, bool> positionPredicate = (Func<PlatePosition, bool>) (platePosition => platePosition.PlateLayout.Name == plPlateLayout.Name);
            List<PlatePosition> layoutPositions = Enumerable.ToList<PlatePosition>(Enumerable.Where<PlatePosition>((IEnumerable<PlatePosition>) pLeplatePositionList, positionPredicate));
            IList<PlatePosition> platePositionList1 = this.pLEPlatePositionList;
            // lLplate.PlateLayout now refers to plPlateLayout, so this condition matches the same
            // positions as layoutPositions. Positions are copied only when the incoming data has
            // some for this layout name.
            Func<PlatePosition, bool> predicate3 = (Func<PlatePosition, bool>) (pltpos => pltpos.PlateLayout.Name == lLplate.PlateLayout.Name);
            if (Enumerable.Any<PlatePosition>(Enumerable.Where<PlatePosition>((IEnumerable<PlatePosition>) platePositionList1, predicate3)))
            {
              foreach (PlatePosition platePosition in layoutPositions)
              {
                // Each position is re-pointed at the new layout before it is saved, so it is
                // stored against the new layout's Id.
                platePosition.PlateLayout = lLplate.PlateLayout;
                platePosition.Id = this.AddNewPosition(platePosition);
              }
              PlatePosition xyCalibrationPositionId = lLplate.XYCalibrationPositionId;
              // The installed position list is fetched again here, after the inserts above, so
              // that the newly added positions and their Ids are included.
              IList<PlatePosition> nestedPositionPlaneList = container.Resolve<IPlateRepositoryProxy>().FillLLPlatePositionList();
              // The calibration position is matched by position name and layout name. If nothing
              // matches, calibrationPosition is null and the next line throws into the catch.
              Func<PlatePosition, bool> calibrationPredicate = (Func<PlatePosition, bool>) (pos => pos.Name == xyCalibrationPositionId.Name && pos.PlateLayout.Name == xyCalibrationPositionId.PlateLayout.Name);
              PlatePosition calibrationPosition = Enumerable.FirstOrDefault<PlatePosition>(Enumerable.Where<PlatePosition>((IEnumerable<PlatePosition>) nestedPositionPlaneList, calibrationPredicate));
              int id = calibrationPosition.Id;
              lLplate.XYCalibrationPositionId.Id = id;
            }
          }
        }
        List<SocketPlateMapping> pLeSocketMappings = Enumerable.ToList<SocketPlateMapping>((IEnumerable<SocketPlateMapping>) this.pLESockectPlateMapping);
        Func<SocketPlateMapping, bool> socketPredicate = (Func<SocketPlateMapping, bool>) (map => map.Plate.PlateId == lLplate.PlateId);
        // Socket links are replaced only when the incoming data has at least one link for this
        // plate. Otherwise the installed links are left as they are.
        if (Enumerable.Any<SocketPlateMapping>(Enumerable.Where<SocketPlateMapping>((IEnumerable<SocketPlateMapping>) pLeSocketMappings, socketPredicate)))
        {
          IList<SocketPlateMapping> socketPlateMappingList = this.lLSockectPlateMapping;
          Func<SocketPlateMapping, bool> existingSocketPredicate = (Func<SocketPlateMapping, bool>) (map => map.Plate.PlateId == lLplate.PlateId);
          List<SocketPlateMapping> existingSocketMappings = Enumerable.ToList<SocketPlateMapping>(Enumerable.Where<SocketPlateMapping>((IEnumerable<SocketPlateMapping>) socketPlateMappingList, existingSocketPredicate));
          // All installed links for the plate are removed before the incoming ones are added, so a
          // repeated import does not duplicate them.
          foreach (SocketPlateMapping socketPlateMapping in existingSocketMappings)
            container.Resolve<IPlateRepositoryProxy>().RemoveSocketPlateMapping(socketPlateMapping);
          List<SocketPlateMapping> newSocketMappings = Enumerable.ToList<SocketPlateMapping>((IEnumerable<SocketPlateMapping>) this.pLESockectPlateMapping);
          Func<SocketPlateMapping, bool> newSocketPredicate = (Func<SocketPlateMapping, bool>) (map => map.Plate.PlateId == lLplate.PlateId);
          foreach (SocketPlateMapping socketPlateMapping in Enumerable.Where<SocketPlateMapping>((IEnumerable<SocketPlateMapping>) newSocketMappings, newSocketPredicate))
          {
            SocketPlateMapping temp = new SocketPlateMapping();
            IList<Socket> lLsocketList = this.lLSocketList;
            // Sockets are matched by name and instrument Id. If no socket matches, the mapping is
            // saved with a null Socket.
            Func<Socket, bool> predicate = (Func<Socket, bool>) (socket => socket.Name == socketPlateMapping.Socket.Name && socket.Instrument.Id == socketPlateMapping.Socket.Instrument.Id);
            temp.Socket = Enumerable.FirstOrDefault<Socket>(Enumerable.Where<Socket>((IEnumerable<Socket>) lLsocketList, predicate));
            temp.Plate = lLplate;
            container.Resolve<IPlateRepositoryProxy>().SaveSocketPlateMapping(temp);
          }
        }
        lLplate.Name = pLEplate.Name;
        lLplate.PartNo = pLEplate.PartNo;
        lLplate.RalsatraMaterialNumber = pLEplate.RalsatraMaterialNumber;
        lLplate.OriginX = pLEplate.OriginX;
        lLplate.OriginY = pLEplate.OriginY;
        lLplate.NeedsAdapter = pLEplate.NeedsAdapter;
        lLplate.SocketExtensionX = pLEplate.SocketExtensionX;
        lLplate.SocketExtensionY = pLEplate.SocketExtensionY;
        lLplate.Description = pLEplate.Description;
        lLplate.AllowHeightCalibration = pLEplate.AllowHeightCalibration;
        // The image is stored through AddNewInstrumentImage and only its Id is copied onto the
        // existing InstrumentImage object. This means the installed plate must already have an
        // image.
        lLplate.InstrumentImage.Id = this.AddNewInstrumentImage(instrumentImage);
        // Categories are compared by name only. If the names are the same, the installed category
        // is kept unchanged.
        if (lLplate.Category.Name != plCategory.Name)
        {
          IList<Category> categoriesList = this.lLCategoriesList;
          Func<Category, bool> predicate1 = (Func<Category, bool>) (cat => cat.Name == plCategory.Name);
          if (Enumerable.Any<Category>(Enumerable.Where<Category>((IEnumerable<Category>) categoriesList, predicate1)))
          {
            Plate lLPlate = lLplate;
            IList<Category> plCategoryList = this.lLCategoriesList;
            Func<Category, bool> predicate2 = (Func<Category, bool>) (cat => cat.Name == plCategory.Name);
            Category category = Enumerable.FirstOrDefault<Category>(Enumerable.Where<Category>((IEnumerable<Category>) plCategoryList, predicate2));
            lLPlate.Category = category;
          }
          else
          {
            // The incoming category is attached and given a newly stored Id, just as an unknown
            // layout is handled above.
            lLplate.Category = plCategory;
            lLplate.Category.Id = this.AddNewCategory(plCategory);
          }
        }
        lLplate.Manufacturer.Id = this.AddNewManufacturerId(manufacturer);
        // Liquid settings are updated before the plate is saved, so they are persisted in the same
        // SaveOrUpdate.
        this.UpdateLiquidSpecAndVolumeProfileBaseForPlate(lLplate, pLEplate);
        ((IRepositoryWithTypedId<Plate, int>) container.Resolve<IPlateRepositoryProxy>()).SaveOrUpdate(lLplate);
        IList<AccessoryPlateMapping> accessoryPlateMappingList1 = this.pLEAccessoryPlateMapping;
        Func<AccessoryPlateMapping, bool> predicate4 = (Func<AccessoryPlateMapping, bool>) (map => map.Plate.PlateId == pLEplate.PlateId);
        // When there are no incoming accessory links, the method returns after the plate save and
        // the installed accessory links stay untouched.
        if (!Enumerable.Any<AccessoryPlateMapping>(Enumerable.Where<AccessoryPlateMapping>((IEnumerable<AccessoryPlateMapping>) accessoryPlateMappingList1, predicate4)))
          return;
        IList<AccessoryPlateMapping> pLeaccessoryPlateMapping = this.lLAccessoryPlateMapping;
        // Installed accessory links are matched by the plate's database Id, while incoming links
        // are matched by PlateId.
        Func<AccessoryPlateMapping, bool> predicate5 = (Func<AccessoryPlateMapping, bool>) (map => map.Plate.Id == lLplate.Id);
        List<AccessoryPlateMapping> existingAccessoryMappings = Enumerable.ToList<AccessoryPlateMapping>(Enumerable.Where<AccessoryPlateMapping>((IEnumerable<AccessoryPlateMapping>) pLeaccessoryPlateMapping, predicate5));
        foreach (AccessoryPlateMapping accessoryPlateMapping in existingAccessoryMappings)
          container.Resolve<IPlateRepositoryProxy>().RemoveAccessoryPlateMapping(accessoryPlateMapping);
        List<AccessoryPlateMapping> newAccessoryMappings = Enumerable.ToList<AccessoryPlateMapping>((IEnumerable<AccessoryPlateMapping>) this.pLEAccessoryPlateMapping);
        Func<AccessoryPlateMapping, bool> predicate6 = (Func<AccessoryPlateMapping, bool>) (ap => ap.Plate.PlateId == pLEplate.PlateId);
        foreach (AccessoryPlateMapping pLeAccessory in Enumerable.Where<AccessoryPlateMapping>((IEnumerable<AccessoryPlateMapping>) newAccessoryMappings, predicate6))
        {
          IList<Accessory> accessoryList = this.lLAccessoryList;
          Func<Accessory, bool> predicate1 = (Func<Accessory, bool>) (acc => string.Equals(acc.AccessoryId, pLeAccessory.Accessory.AccessoryId));
          // Accessories are keyed by AccessoryId. An accessory not yet installed is added first,
          // and the link then refers to the incoming accessory object.
          if (Enumerable.Count<Accessory>(Enumerable.Where<Accessory>((IEnumerable<Accessory>) accessoryList, predicate1)) < 1)
          {
            // The Id returned for the new accessory is written to the incoming mapping, not to the
            // accessory.
            pLeAccessory.Id = this.AddNewAccessory(pLeAccessory.Accessory);
            AccessoryPlateMapping accessoryPlateMapping = new AccessoryPlateMapping();
            accessoryPlateMapping.Accessory = pLeAccessory.Accessory;
            accessoryPlateMapping.Plate = lLplate;
            container.Resolve<IPlateRepositoryProxy>().SaveAccessoryPlateMapping(accessoryPlateMapping);
          }
          else
          {
            AccessoryPlateMapping newMapping = new AccessoryPlateMapping();
            AccessoryPlateMapping mappingToFill = newMapping;
            IList<Accessory> accessoryList1 = this.lLAccessoryList;
            Func<Accessory, bool> predicate2 = (Func<Accessory, bool>) (acc => acc.AccessoryId == pLeAccessory.Accessory.AccessoryId);
            Accessory accessory = Enumerable.FirstOrDefault<Accessory>(Enumerable.Where<Accessory>((IEnumerable<Accessory>) accessoryList1, predicate2));
            mappingToFill.Accessory = accessory;
            newMapping.Plate = lLplate;
            container.Resolve<IPlateRepositoryProxy>().SaveAccessoryPlateMapping(newMapping);
          }
        }
      }
      catch (Exception)
      {
        RalsatraMessage message = new RalsatraMessage(ErrorMessages.MessageKeys.Plate_Update_Error, new object[1]
        {
          (object) pLEplate.PlateId
        });
        this.ShowErrorDialog(message, null);
        // The error dialog is shown before the exception is thrown, so the caller only has to stop
        // the import.
        throw new ConfigurationCustomException();
      }
    }
  }
}
