/*
 * Copies one plate from the pLE source lists into the lL target store. It gives the plate and each
 * record it links to a target Id: manufacturer, instrument image, category, shapes, layout,
 * positions and liquid container spec. It then saves the spec, its volume profiles, the plate, and
 * its accessory and socket mappings through repository proxies resolved from the Unity container.
 * Linked records come first because the plate and the mappings refer to their Ids. Any exception
 * shows a localized error naming the plate's PlateId and is rethrown as
 * ConfigurationCustomException.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using ConfigurationInstaller.RepositoryProxy;
using static ConfigurationInstaller.Resources.ErrorMessages;
using Unity;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Internationalization;
using Accessory = DraviTec.CoreEngine.ObjectModel.Worktable.Accessory;
using Category = DraviTec.CoreEngine.ObjectModel.Worktable.Category;
using Plate = DraviTec.CoreEngine.ObjectModel.Worktable.Plate;
using PlateLayout = DraviTec.CoreEngine.ObjectModel.Worktable.PlateLayout;
using PlatePosition = DraviTec.CoreEngine.ObjectModel.Worktable.PlatePosition;
using Shape = DraviTec.CoreEngine.ObjectModel.Worktable.Shape;
using Socket = DraviTec.CoreEngine.ObjectModel.Worktable.Socket;
using VolumeProfile = DraviTec.CoreEngine.ObjectModel.Worktable.VolumeProfile;

using VolumeProfileType = DraviTec.CoreEngine.ObjectModel.Worktable.VolumeProfileType;

namespace ConfigurationInstaller
{
    public partial class MainWindowViewModel: INotifyPropertyChanged
    {
        #region Private Methods
        /// <summary>
        /// Adds the new plate.
        /// </summary>
        /// <param name="pLEplate">The plate.</param>
        private void AddNewPlate(Plate pLEplate)
        {
            try
            {
                // newPlate and pLEplate are the same object, so every Id and reference assigned
                // below also changes pLEplate, and later tests on pLEplate see the new values.
                var newPlate = pLEplate;
                // The new Id is one above the highest Id already in lLPlateList, e.g. a highest Id
                // of 41 gives 42; First throws on an empty list, which ends in the catch block.
                newPlate.Id = (from x in lLPlateList
                               orderby x.Id descending
                               select x).First().Id + 1;
                var newManufacturer = pLEplate.Manufacturer;
                var newInstrumentImage = pLEplate.InstrumentImage;
                var newCategory = pLEplate.Category;
                var newShape = pLEplate.Shape;
                var newXYCalibrationPositionId = pLEplate.XYCalibrationPositionId;
                var newliquidContainerSpec = pLEplate.LiquidContainerSpec;
                // The volume profiles are fetched with the source spec Id here, before that Id is
                // replaced further down.
                var volumeProfileBaseList = container.Resolve<IPlateRepositoryProxy>().GetVolumeProfileBaseList(pLEplate.LiquidContainerSpec.Id);
                var listOfPlatePosition = pLEPlatePositionList.Where(pos => pos.PlateLayout.Id == pLEplate.PlateLayout.Id).ToList();

                newPlate.Manufacturer.Id = AddNewManufacturerId(newManufacturer);
                newPlate.InstrumentImage.Id = AddNewInstrumentImage(newInstrumentImage);
                newPlate.Category.Id = AddNewCategory(newCategory);
                newPlate.Shape.Id = AddNewShapeId(newShape);
                var tempShapeContainer = newliquidContainerSpec.Shape;

                // The container spec keeps its source shape, and AddNewShapeId gives it the target
                // Id of the shape with its name, adding the shape when the target has none.
                newPlate.LiquidContainerSpec.Shape = tempShapeContainer;
                newPlate.LiquidContainerSpec.Shape.Id = AddNewShapeId(tempShapeContainer);
                // Layouts are loaded fresh from the plate proxy; First throws when the plate's
                // layout Id is not among them.
                var plateLayoutList = container.Resolve<IPlateRepositoryProxy>().FillPlePlateLayouts();
                var newplateLayout = plateLayoutList.First(x => x.Id == pLEplate.PlateLayout.Id);
                newPlate.PlateLayout = newplateLayout;

                // A layout counts as already present when both Name and
                // GenericLabellingDescription match. In that case the target Id is reused, no
                // positions are copied, and the plate points to the target position of that layout
                // with the calibration position's name.
                if (lLPlateLayoutList.Where(layout => layout.Name == newplateLayout.Name && layout.GenericLabellingDescription == newplateLayout.GenericLabellingDescription).Any())
                {
                    newPlate.PlateLayout.Id = lLPlateLayoutList.Where(layout => layout.Name == newplateLayout.Name && layout.GenericLabellingDescription == newplateLayout.GenericLabellingDescription).FirstOrDefault().Id;
                    if (newXYCalibrationPositionId != null)
                        newPlate.XYCalibrationPositionId = lLPlatePositionList.Where(pos => pos.PlateLayout.Id == newPlate.PlateLayout.Id && pos.Name == newXYCalibrationPositionId.Name).FirstOrDefault();
                }
                else
                {
                    // Holds the target Id given to the copied calibration position; it stays 0
                    // when no copied position matches.
                    var newXYCalibrationPositionListId = 0;
                    newPlate.PlateLayout.Id = AddNewPlateLayout(newplateLayout);
                    // Source positions are picked by layout name rather than Id, because the
                    // layout's Id was just replaced with its target Id.
                    var prepostList = pLEPlatePositionList.Where(platePosition => platePosition.PlateLayout.Name == pLEplate.PlateLayout.Name).ToList();

                    // Because pLEplate.PlateLayout is the same object as newPlate.PlateLayout,
                    // this test matches the same positions as prepostList, so the loop is skipped
                    // only when that list is empty.
                    if (pLEPlatePositionList.Where(pltpos => pltpos.PlateLayout.Name == newPlate.PlateLayout.Name).Any())
                    {
                        foreach (var position in prepostList)
                        {
                            // The source Id must be compared before the next two lines give the
                            // position its target Id and layout, otherwise the calibration
                            // position could not be recognised.
                            bool isXYCalibrationPosition = newXYCalibrationPositionId == null ? false : (position.Id == newXYCalibrationPositionId.Id ? true : false);
                            position.PlateLayout = newPlate.PlateLayout;
                            position.Id = AddNewPosition(position);
                            if (isXYCalibrationPosition)
                                newXYCalibrationPositionListId = position.Id;
                        }

                        // Target positions are reloaded so the positions just saved are included,
                        // and the calibration position is found by layout name plus the Id
                        // recorded in the loop.
                        if (newXYCalibrationPositionId != null)
                        {
                            var llPlatePositionList = container.Resolve<IPlateRepositoryProxy>().FillLLPlatePositionList();
                            var agsPlatePosition = llPlatePositionList.Where(pos => pos.PlateLayout.Name == newplateLayout.Name && pos.Id == newXYCalibrationPositionListId).FirstOrDefault();
                            newPlate.XYCalibrationPositionId = agsPlatePosition;
                        }
                    }
                }

                // The spec gets a fresh target Id by the same scheme as the plate, one above the
                // highest in lLLiquidContainerSpecList.
                newliquidContainerSpec.Id = (from x in lLLiquidContainerSpecList
                                             orderby x.Id descending
                                             select x).First().Id + 1;
                newPlate.LiquidContainerSpec.Id = newliquidContainerSpec.Id;
                // The spec is saved before its volume profiles, which are pointed at it in the
                // loop below.
                container.Resolve<ITubeRepositoryProxy>().SaveLiquidContainerSpec(newliquidContainerSpec);
                foreach (var volumeProfileBase in volumeProfileBaseList)
                {
                    volumeProfileBase.LiquidContainerSpec = newliquidContainerSpec;
                }

                container.Resolve<ITubeRepositoryProxy>().SaveVolumeProfileBaseList(volumeProfileBaseList);

                // The plate is saved before the accessory and socket mappings, which refer to it.
                container.Resolve<IPlateRepositoryProxy>().SavePlate(newPlate);
                // Mappings are matched on PlateId, which is never reassigned here; only the
                // accessory of the first matching mapping is used.
                if (pLEAccessoryPlateMapping.Where(ap => ap.Plate.PlateId == pLEplate.PlateId).Any())
                {
                    var accessory = pLEAccessoryPlateMapping.Where(ap => ap.Plate.PlateId == pLEplate.PlateId).FirstOrDefault().Accessory;
                    // An accessory with no matching AccessoryId in the target is added first and
                    // then mapped to the plate.
                    if (lLAccessoryList.Where(acc => acc.AccessoryId == accessory.AccessoryId).Count() < 1)
                    {
                        // PlateId is the same on newPlate and pLEplate, so this repeats the outer
                        // test and holds whenever this branch is reached.
                        if (pLEAccessoryPlateMapping.Where(map => map.Plate.PlateId == newPlate.PlateId).Count() > 0)
                        {
                            accessory.Id = AddNewAccessory(accessory);
                            AccessoryPlateMapping aPlateMapping = new AccessoryPlateMapping();
                            aPlateMapping.Accessory = accessory;
                            aPlateMapping.Plate = newPlate;
                            container.Resolve<IPlateRepositoryProxy>().SaveAccessoryPlateMapping(aPlateMapping);
                        }
                    }
                    else
                    {
                        // The accessory already exists in the target, so the plate is mapped to
                        // that target accessory instead of a new one.
                        AccessoryPlateMapping aPlateMapping = new AccessoryPlateMapping();
                        aPlateMapping.Accessory = lLAccessoryList.Where(acc => acc.AccessoryId == accessory.AccessoryId).FirstOrDefault();
                        aPlateMapping.Plate = newPlate;
                        container.Resolve<IPlateRepositoryProxy>().SaveAccessoryPlateMapping(aPlateMapping);
                    }
                }

                // Sockets are matched across stores by name together with instrument Id, since
                // socket Ids differ between source and target.
                if (pLESockectPlateMapping.Where(map => map.Plate.PlateId == newPlate.PlateId).Count() > 0)
                {
                    foreach (var item in pLESockectPlateMapping.Where(map => map.Plate.PlateId == newPlate.PlateId).ToList())
                    {
                        SocketPlateMapping alspPlateMapping = new SocketPlateMapping();
                        // A socket already used in a target socket-plate mapping is taken from
                        // there; otherwise it is looked up in the target socket list.
                        if (lLSockectPlateMapping.Where(map => map.Socket.Name == item.Socket.Name && map.Socket.Instrument.Id == item.Socket.Instrument.Id).Count() > 0)
                        {
                            alspPlateMapping.Socket = lLSockectPlateMapping.Where(map => map.Socket.Name == item.Socket.Name && map.Socket.Instrument.Id == item.Socket.Instrument.Id).FirstOrDefault().Socket;
                            alspPlateMapping.Plate = newPlate;
                            container.Resolve<IPlateRepositoryProxy>().SaveSocketPlateMapping(alspPlateMapping);
                        }
                        else
                        {
                            alspPlateMapping.Socket = lLSocketList.Where(socket => socket.Name == item.Socket.Name && socket.Instrument.Id == item.Socket.Instrument.Id).FirstOrDefault();
                            alspPlateMapping.Plate = newPlate;
                            container.Resolve<IPlateRepositoryProxy>().SaveSocketPlateMapping(alspPlateMapping);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The message carries the source PlateId so the dialog names the plate that
                // failed.
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Plate_Add_Error, pLEplate.PlateId);
                this.ShowErrorDialog(message, null);
                // The dialog is shown before the rethrow, so the caller only has to stop the
                // install.
                throw new ConfigurationCustomException();

            }
        }
        #endregion
    }
}
