/*
 * Copies an incoming plate definition (pLEplate) onto an already installed plate (lLplate) and
 * persists the result through the resolved IPlateRepositoryProxy. Layouts, calibration positions,
 * categories and accessories are matched to installed records by name or textual identifier, and
 * are added when no match exists. Socket and accessory mappings for the plate are replaced as
 * whole sets, but only when the incoming data holds at least one mapping of that kind for the
 * plate. The plate is saved after its socket mappings are rewritten and before its accessory
 * mappings are. Any exception is reported to the user and rethrown as
 * ConfigurationCustomException.
 */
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
    private void ModifyExistingPlate(Plate lLplate, Plate pLEplate)
    {
      try
      {
        // The incoming plate's related objects are read into locals first, before any of lLplate's
        // fields are reassigned below.
        InstrumentImage instrumentImage = pLEplate.InstrumentImage;
        Category plCategory = pLEplate.Category;
        Func<PlateLayout, bool> layoutIdPredicate = plateLayout => plateLayout.Id == pLEplate.PlateLayout.Id;
        // The layout is taken from pLEPlateLayoutList by Id rather than from pLEplate.PlateLayout,
        // so later changes affect that list's instance.
        PlateLayout plPlateLayout = Enumerable.FirstOrDefault<PlateLayout>(Enumerable.Where<PlateLayout>(this.pLEPlateLayoutList, layoutIdPredicate));
        Manufacturer manufacturer = pLEplate.Manufacturer;
        // Layouts are matched by Name plus GenericLabellingDescription, not by Id, because Ids in
        // the incoming data and the installed database are independent. If plPlateLayout was not
        // found by Id above, it is null here and the catch reports the failure.
        if (lLplate.PlateLayout.Name != plPlateLayout.Name || lLplate.PlateLayout.GenericLabellingDescription != plPlateLayout.GenericLabellingDescription)
        {
          // Reached only when the installed plate's layout differs from the incoming one by name
          // or labelling description.
          Func<PlateLayout, bool> predicate2 = layout => layout.Name == plPlateLayout.Name && layout.GenericLabellingDescription == plPlateLayout.GenericLabellingDescription;
          if (Enumerable.Any<PlateLayout>(Enumerable.Where<PlateLayout>(this.lLPlateLayoutList, predicate2)))
          {
            Func<PlateLayout, bool> predicate3 = layout => layout.Name == plPlateLayout.Name && layout.GenericLabellingDescription == plPlateLayout.GenericLabellingDescription;
            lLplate.PlateLayout = Enumerable.FirstOrDefault<PlateLayout>(Enumerable.Where<PlateLayout>(this.lLPlateLayoutList, predicate3));
            // The plate then points to the installed position of that layout with the incoming
            // calibration position's name.
            Func<PlatePosition, bool> reusedCalibrationPredicate = pos => pos.PlateLayout.Id == lLplate.PlateLayout.Id && pos.Name == pLEplate.XYCalibrationPositionId.Name;
            // The predicate reads XYCalibrationPositionId.Name only when the lookup runs, so this
            // check keeps a null calibration position from being dereferenced.
            if (pLEplate.XYCalibrationPositionId != null)
              lLplate.XYCalibrationPositionId = Enumerable.FirstOrDefault<PlatePosition>(Enumerable.Where<PlatePosition>(this.lLPlatePositionList, reusedCalibrationPredicate));
          }
          else
          {
            // No installed layout matches, so the incoming layout object itself is attached and
            // inserted, and the Id returned by AddNewPlateLayout is written back onto it.
            lLplate.PlateLayout = plPlateLayout;
            lLplate.PlateLayout.Id = this.AddNewPlateLayout(plPlateLayout);
            // Positions are selected by layout name, because the incoming layout's Id has just
            // been replaced.
            Func<PlatePosition, bool> positionPredicate = platePosition => platePosition.PlateLayout.Name == plPlateLayout.Name;
            List<PlatePosition> layoutPositions = Enumerable.ToList<PlatePosition>(Enumerable.Where<PlatePosition>(this.pLEPlatePositionList, positionPredicate));
            Func<PlatePosition, bool> predicate3 = pltpos => pltpos.PlateLayout.Name == lLplate.PlateLayout.Name;
            // lLplate.PlateLayout is now plPlateLayout, so this test is true exactly when
            // layoutPositions is non-empty.
            if (Enumerable.Any<PlatePosition>(Enumerable.Where<PlatePosition>(this.pLEPlatePositionList, predicate3)))
            {
              foreach (PlatePosition platePosition in layoutPositions)
              {
                // Each position is rebound to the newly inserted layout before it is inserted, so
                // the new rows reference the new layout Id.
                platePosition.PlateLayout = lLplate.PlateLayout;
                platePosition.Id = this.AddNewPosition(platePosition);
              }
              PlatePosition xyCalibrationPositionId = lLplate.XYCalibrationPositionId;
              // The installed position list is reloaded from the repository here so that the
              // positions inserted just above can be found.
              IList<PlatePosition> nestedPositionPlaneList = container.Resolve<IPlateRepositoryProxy>().FillLLPlatePositionList();
              // The calibration position is matched by position name in the plate's new layout. If
              // nothing matches, calibrationPosition is null and the next line throws into the catch.
              Func<PlatePosition, bool> calibrationPredicate = pos => pos.Name == xyCalibrationPositionId.Name && pos.PlateLayout.Id == lLplate.PlateLayout.Id;
              PlatePosition calibrationPosition = Enumerable.FirstOrDefault<PlatePosition>(Enumerable.Where<PlatePosition>(nestedPositionPlaneList, calibrationPredicate));
              // Only the Id of the existing calibration position object is overwritten, so the
              // plate keeps that same object.
              lLplate.XYCalibrationPositionId.Id = calibrationPosition.Id;
            }
          }
        }
        // Socket mappings are replaced only when the incoming data has at least one mapping whose
        // plate PlateId equals the installed plate's PlateId; otherwise the installed mappings
        // stay as they are.
        List<SocketPlateMapping> pLeSocketMappings = Enumerable.ToList<SocketPlateMapping>(this.pLESockectPlateMapping);
        Func<SocketPlateMapping, bool> socketPredicate = map => map.Plate.PlateId == lLplate.PlateId;
        if (Enumerable.Any<SocketPlateMapping>(Enumerable.Where<SocketPlateMapping>(pLeSocketMappings, socketPredicate)))
        {
          Func<SocketPlateMapping, bool> existingSocketPredicate = map => map.Plate.PlateId == lLplate.PlateId;
          List<SocketPlateMapping> existingSocketMappings = Enumerable.ToList<SocketPlateMapping>(Enumerable.Where<SocketPlateMapping>(this.lLSockectPlateMapping, existingSocketPredicate));
          // Every installed mapping for the plate is removed before the incoming ones are
          // recreated, so the mapping set is replaced rather than merged.
          foreach (SocketPlateMapping socketPlateMapping in existingSocketMappings)
            container.Resolve<IPlateRepositoryProxy>().RemoveSocketPlateMapping(socketPlateMapping);
          List<SocketPlateMapping> newSocketMappings = Enumerable.ToList<SocketPlateMapping>(this.pLESockectPlateMapping);
          Func<SocketPlateMapping, bool> newSocketPredicate = map => map.Plate.PlateId == lLplate.PlateId;
          foreach (SocketPlateMapping socketPlateMapping in Enumerable.Where<SocketPlateMapping>(newSocketMappings, newSocketPredicate))
          {
            SocketPlateMapping temp = new SocketPlateMapping();
            // The socket is resolved among installed sockets by name plus instrument Id; when
            // nothing matches, temp.Socket stays null and the mapping is saved with it.
            Func<Socket, bool> predicate = socket => socket.Name == socketPlateMapping.Socket.Name && socket.Instrument.Id == socketPlateMapping.Socket.Instrument.Id;
            temp.Socket = Enumerable.FirstOrDefault<Socket>(Enumerable.Where<Socket>(this.lLSocketList, predicate));
            temp.Plate = lLplate;
            container.Resolve<IPlateRepositoryProxy>().SaveSocketPlateMapping(temp);
          }
        }
        // Scalar fields are copied unconditionally, so the installed values are overwritten even
        // when the incoming ones are empty.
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
        // Each image and manufacturer Id is replaced by whatever the corresponding Add method
        // returns for the incoming object, while the installed object reference is kept.
        lLplate.InstrumentImage.Id = this.AddNewInstrumentImage(instrumentImage);
        if (lLplate.Category.Name != plCategory.Name)
        {
          Func<Category, bool> predicate1 = cat => cat.Name == plCategory.Name;
          // An installed category with the same name is reused; otherwise the incoming category is
          // inserted and its returned Id is stored on it.
          if (Enumerable.Any<Category>(Enumerable.Where<Category>(this.lLCategoriesList, predicate1)))
          {
            Func<Category, bool> predicate2 = cat => cat.Name == plCategory.Name;
            lLplate.Category = Enumerable.FirstOrDefault<Category>(Enumerable.Where<Category>(this.lLCategoriesList, predicate2));
          }
          else
          {
            lLplate.Category = plCategory;
            lLplate.Category.Id = this.AddNewCategory(plCategory);
          }
        }
        lLplate.Manufacturer.Id = this.AddNewManufacturerId(manufacturer);
        // Liquid spec and volume profile data are updated before SaveOrUpdate, so they are part of
        // the same save of the plate.
        this.UpdateLiquidSpecAndVolumeProfileBaseForPlate(lLplate, pLEplate);
        container.Resolve<IPlateRepositoryProxy>().SaveOrUpdate(lLplate);
        Func<AccessoryPlateMapping, bool> predicate4 = map => map.Plate.PlateId == pLEplate.PlateId;
        // With no incoming accessory mappings for this plate, the method ends here and installed
        // accessory mappings are left as they are.
        if (!Enumerable.Any<AccessoryPlateMapping>(Enumerable.Where<AccessoryPlateMapping>(this.pLEAccessoryPlateMapping, predicate4)))
          return;
        // Installed mappings are selected by the plate's database Id, while incoming ones are
        // selected by PlateId.
        Func<AccessoryPlateMapping, bool> predicate5 = map => map.Plate.Id == lLplate.Id;
        List<AccessoryPlateMapping> existingAccessoryMappings = Enumerable.ToList<AccessoryPlateMapping>(Enumerable.Where<AccessoryPlateMapping>(this.lLAccessoryPlateMapping, predicate5));
        foreach (AccessoryPlateMapping accessoryPlateMapping in existingAccessoryMappings)
          container.Resolve<IPlateRepositoryProxy>().RemoveAccessoryPlateMapping(accessoryPlateMapping);
        List<AccessoryPlateMapping> newAccessoryMappings = Enumerable.ToList<AccessoryPlateMapping>(this.pLEAccessoryPlateMapping);
        Func<AccessoryPlateMapping, bool> predicate6 = ap => ap.Plate.PlateId == pLEplate.PlateId;
        foreach (AccessoryPlateMapping pLeAccessory in Enumerable.Where<AccessoryPlateMapping>(newAccessoryMappings, predicate6))
        {
          Func<Accessory, bool> predicate1 = acc => string.Equals(acc.AccessoryId, pLeAccessory.Accessory.AccessoryId);
          // An accessory counts as installed when an installed accessory has the same AccessoryId;
          // a count below 1 means it must be added before it is mapped.
          if (Enumerable.Count<Accessory>(Enumerable.Where<Accessory>(this.lLAccessoryList, predicate1)) < 1)
          {
            pLeAccessory.Id = this.AddNewAccessory(pLeAccessory.Accessory);
            AccessoryPlateMapping accessoryPlateMapping = new AccessoryPlateMapping();
            accessoryPlateMapping.Accessory = pLeAccessory.Accessory;
            accessoryPlateMapping.Plate = lLplate;
            container.Resolve<IPlateRepositoryProxy>().SaveAccessoryPlateMapping(accessoryPlateMapping);
          }
          else
          {
            AccessoryPlateMapping newMapping = new AccessoryPlateMapping();
            Func<Accessory, bool> predicate2 = acc => acc.AccessoryId == pLeAccessory.Accessory.AccessoryId;
            // The mapping points to the installed accessory instance rather than the incoming one,
            // which avoids creating a duplicate.
            newMapping.Accessory = Enumerable.FirstOrDefault<Accessory>(Enumerable.Where<Accessory>(this.lLAccessoryList, predicate2));
            newMapping.Plate = lLplate;
            container.Resolve<IPlateRepositoryProxy>().SaveAccessoryPlateMapping(newMapping);
          }
        }
      }
      catch (Exception)
      {
        // Any exception, including a null dereference from a failed lookup above, is reported with
        // the incoming PlateId. Saves that already happened are not undone here.
        RalsatraMessage message = new RalsatraMessage(ErrorMessages.MessageKeys.Plate_Update_Error, new object[1]
        {
          pLEplate.PlateId
        });
        this.ShowErrorDialog(message, null);
        // The exception is rethrown so that the caller can stop processing after this plate fails.
        throw new ConfigurationCustomException();
      }
    }
  }
}
