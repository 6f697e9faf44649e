using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ConfigurationInstaller.RepositoryProxy;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Internationalization;
using Unity;
using MessageKeys = ConfigurationInstaller.Resources.ErrorMessages.MessageKeys;

namespace ConfigurationInstaller
{
    public partial class MainWindowViewModel : INotifyPropertyChanged
    {
        #region Labware Library Ids

        /// <summary>
        /// Adds the shape if the Labware Library has none of that name, and returns the library's Id.
        /// </summary>
        private int AddNewShapeId(Shape plShape)
        {
            if (lLShapeList.Any(x => x.Name == plShape.Name))
            {
                return lLShapeList.First(x => x.Name == plShape.Name).Id;
            }

            plShape.Id = lLShapeList.OrderByDescending(x => x.Id).First().Id + 1;
            container.Resolve<ITubeRepositoryProxy>().SaveShape(plShape);
            lLShapeList.Add(plShape);
            return plShape.Id;
        }

        /// <summary>
        /// Adds the manufacturer if the Labware Library has none of that name, and returns the library's Id.
        /// </summary>
        private int AddNewManufacturerId(Manufacturer plManufacturer)
        {
            if (lLManufacturerList.Any(x => x.Name == plManufacturer.Name))
            {
                return lLManufacturerList.First(x => x.Name == plManufacturer.Name).Id;
            }

            plManufacturer.Id = lLManufacturerList.OrderByDescending(x => x.Id).First().Id + 1;
            container.Resolve<ITubeRepositoryProxy>().SaveManufacturer(plManufacturer);
            lLManufacturerList.Add(plManufacturer);
            return plManufacturer.Id;
        }

        /// <summary>
        /// Adds the image if the Labware Library has none of that name, and returns the library's Id.
        /// </summary>
        private int AddNewInstrumentImage(InstrumentImage plInstrumentImage)
        {
            if (lLInstrumentImageList.Any(x => x.ImageName == plInstrumentImage.ImageName))
            {
                return lLInstrumentImageList.First(x => x.ImageName == plInstrumentImage.ImageName).Id;
            }

            plInstrumentImage.Id = lLInstrumentImageList.OrderByDescending(x => x.Id).First().Id + 1;
            container.Resolve<ITubeRepositoryProxy>().SaveInstrumentImage(plInstrumentImage);
            lLInstrumentImageList.Add(plInstrumentImage);
            return plInstrumentImage.Id;
        }

        /// <summary>
        /// Adds the accessory if the Labware Library has none with its AccessoryId, and returns the
        /// library's Id. Its manufacturer and image are added first, so the row refers to library Ids.
        /// </summary>
        private int AddNewAccessory(Accessory plAccessory)
        {
            if (lLAccessoryList.Any(x => x.AccessoryId == plAccessory.AccessoryId))
            {
                return lLAccessoryList.First(x => x.AccessoryId == plAccessory.AccessoryId).Id;
            }

            plAccessory.Manufacturer.Id = AddNewManufacturerId(plAccessory.Manufacturer);
            plAccessory.InstrumentImage.Id = AddNewInstrumentImage(plAccessory.InstrumentImage);
            plAccessory.Id = lLAccessoryList.OrderByDescending(x => x.Id).First().Id + 1;
            container.Resolve<IPlateRepositoryProxy>().SaveAccessory(plAccessory);
            lLAccessoryList.Add(plAccessory);
            return plAccessory.Id;
        }

        /// <summary>
        /// Adds the layout if the Labware Library has none with its name and labelling description,
        /// and returns the library's Id.
        /// </summary>
        private int AddNewPlateLayout(PlateLayout plPlateLayout)
        {
            if (lLPlateLayoutList.Any(x => x.Name == plPlateLayout.Name && x.GenericLabellingDescription == plPlateLayout.GenericLabellingDescription))
            {
                return lLPlateLayoutList.First(x => x.Name == plPlateLayout.Name && x.GenericLabellingDescription == plPlateLayout.GenericLabellingDescription).Id;
            }

            plPlateLayout.Id = lLPlateLayoutList.OrderByDescending(x => x.Id).First().Id + 1;
            container.Resolve<IPlateRepositoryProxy>().SavePlateLayout(plPlateLayout);
            lLPlateLayoutList.Add(plPlateLayout);
            return plPlateLayout.Id;
        }

        /// <summary>
        /// Adds the position, already pointed at its library layout, under the next free Id.
        /// </summary>
        private int AddNewPosition(PlatePosition plPlatePosition)
        {
            plPlatePosition.Id = lLPlatePositionList.OrderByDescending(x => x.Id).First().Id + 1;
            container.Resolve<IPlateRepositoryProxy>().SavePlatePosition(plPlatePosition);
            lLPlatePositionList.Add(plPlatePosition);
            return plPlatePosition.Id;
        }

        /// <summary>
        /// Adds the adapter position, already pointed at its library segment, under the next free Id.
        /// </summary>
        private int AddNewAdapterPosition(AdapterPosition plAdapterPosition)
        {
            plAdapterPosition.Id = lLAdapterPositionList.OrderByDescending(x => x.Id).First().Id + 1;
            container.Resolve<IAdapterRepositoryProxy>().SaveAdapterPosition(plAdapterPosition);
            lLAdapterPositionList.Add(plAdapterPosition);
            return plAdapterPosition.Id;
        }

        #endregion

        #region Tubes

        /// <summary>
        /// Updates the installed tube lLtube in place from the incoming tube pLTube.
        /// </summary>
        private void UpdateExistingTube(Tube lLtube, Tube pLTube)
        {
            try
            {
                lLtube.Name = pLTube.Name;
                lLtube.PartNo = pLTube.PartNo;
                lLtube.RalsatraMaterialNumber = pLTube.RalsatraMaterialNumber;
                lLtube.IsTrough = pLTube.IsTrough;
                lLtube.Description = pLTube.Description;
                lLtube.PositionSpan = pLTube.PositionSpan;
                lLtube.InstrumentImage.Id = AddNewInstrumentImage(pLTube.InstrumentImage);
                lLtube.Manufacturer.Id = AddNewManufacturerId(pLTube.Manufacturer);
                this.UpdateLiquidSpecAndVolumeProfileBaseForTube(lLtube, pLTube);
                container.Resolve<ITubeRepositoryProxy>().UpdateTube(lLtube);
            }
            catch (Exception)
            {
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Tube_Update_Error, pLTube.TubeId);
                ShowErrorDialog(message, null);
                throw new ConfigurationCustomException();
            }
        }

        /// <summary>
        /// Adds the incoming tube to the Labware Library with its container spec and volume profiles.
        /// </summary>
        private void AddNewTube(Tube pLTube)
        {
            try
            {
                LiquidContainerSpec liquidContainerSpec = pLTube.LiquidContainerSpec;
                // Taken before the spec gets its library Id, as they match on the incoming Id.
                List<VolumeProfileBase> volumeProfileBaseList = pLeVolumeProfileBaseList.Where(x => x.LiquidContainerSpec.Id == liquidContainerSpec.Id).ToList();

                pLTube.Id = lLTubeList.OrderByDescending(x => x.Id).First().Id + 1;
                pLTube.Manufacturer.Id = AddNewManufacturerId(pLTube.Manufacturer);
                pLTube.InstrumentImage.Id = AddNewInstrumentImage(pLTube.InstrumentImage);

                liquidContainerSpec.Shape = pLEShapeList.First(shape => shape.Id == liquidContainerSpec.Shape.Id);
                liquidContainerSpec.Shape.Id = AddNewShapeId(liquidContainerSpec.Shape);
                liquidContainerSpec.Id = lLLiquidContainerSpecList.OrderByDescending(x => x.Id).First().Id + 1;
                container.Resolve<ITubeRepositoryProxy>().SaveLiquidContainerSpec(liquidContainerSpec);
                foreach (VolumeProfileBase volumeProfileBase in volumeProfileBaseList)
                {
                    volumeProfileBase.LiquidContainerSpec = liquidContainerSpec;
                }

                container.Resolve<ITubeRepositoryProxy>().SaveVolumeProfileBaseList(volumeProfileBaseList);
                container.Resolve<ITubeRepositoryProxy>().SaveOrUpdate(pLTube);
            }
            catch (Exception)
            {
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Tube_Add_Error, pLTube.TubeId);
                ShowErrorDialog(message, null);
                throw new ConfigurationCustomException();
            }
        }

        #endregion
    }
}
