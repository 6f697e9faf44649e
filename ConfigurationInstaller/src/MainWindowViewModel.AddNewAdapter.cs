/*
 * Copies one adapter from the pLE lists into the configuration database through
 * IAdapterRepositoryProxy, in a fixed order. It assigns new Ids and links the adapter to the lL
 * manufacturer, category and accessory records, then saves it. It then moves the calibration
 * position and segment mappings over, re-reads the saved adapter to attach its position, and
 * finally copies the socket mappings. Any failure shows an error dialog and rethrows as
 * ConfigurationCustomException.
 */
using CommonServiceLocator;
using Unity;
using NHibernate;
using NHibernate.Linq;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.NH.Persistence;
using Ralsatra.ApplicationFramework.Presentation;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.ServiceProcess;
using ConfigurationInstaller.RepositoryProxy;
using ConfigurationInstaller.Resources;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using System.Windows;
using System.Windows.Controls;

namespace ConfigurationInstaller
{
    /// <summary>
    /// Class for MainWindowViewModel
    /// </summary>
    /// 
    public partial class MainWindowViewModel : INotifyPropertyChanged
    {
        #region Private Methods

        /// <summary>
        /// 	AddNewAdapter method will add the new Adapter Record to Configuration Database 
        /// </summary>      
       private void AddNewAdapter(DraviTec.CoreEngine.ObjectModel.Worktable.Adapter pLEadapter)
        {
            try
            {
                DraviTec.CoreEngine.ObjectModel.Worktable.Adapter newAdapter = (pLEadapter);
                // The new Id is the highest Id in lLAdapterList plus one, so if the highest is 41
                // the adapter gets 42. First() throws on an empty list, which goes to the catch
                // block.
                newAdapter.Id = (from x in lLAdapterList
                                 orderby x.Id descending
                                 select x).First().Id + 1;

                //Add Manufacturer
                Manufacturer pLmanufacturer = pLEadapter.Manufacturer;
                InstrumentImage instrumentImage = pLEadapter.InstrumentImage;
                Shape shape = pLEadapter.Shape;
                Category pLCategory = pLEadapter.Category;
                // The manufacturer is matched by Id in pLEManufacturerList. With no match it is
                // null, and the next line's Id assignment throws into the catch block.
                Manufacturer llManufacturer = pLEManufacturerList.FirstOrDefault(x => x.Id == pLmanufacturer.Id);
                newAdapter.Manufacturer = llManufacturer;
                // The Id set here is whatever AddNewManufacturerId returns for the matched
                // manufacturer. Image and shape Ids are set the same way from their helpers.
                newAdapter.Manufacturer.Id = AddNewManufacturerId(llManufacturer);
                newAdapter.InstrumentImage.Id = AddNewInstrumentImage(instrumentImage);
                newAdapter.Shape.Id = AddNewShapeId(shape);

                // Only the first accessory mapping for this AdapterId is used, and only when its
                // Accessory is non-null.
                if (pLEAccessoryAdapterMapping.Where(ap => ap.Adapter.AdapterId == pLEadapter.AdapterId).Any())
                {
                    if (pLEAccessoryAdapterMapping.Where(ap => ap.Adapter.AdapterId == pLEadapter.AdapterId).FirstOrDefault().Accessory != null)
                    {
                        Accessory pLeAccessory = pLEAccessoryAdapterMapping.Where(ap => ap.Adapter.AdapterId == pLEadapter.AdapterId).FirstOrDefault().Accessory;
                        // If no lL accessory has the same AccessoryId, the accessory is added
                        // first so the mapping gets its new Id. Otherwise the existing lL
                        // accessory is mapped.
                        if ((lLAccessoryList.Where(acc => acc.AccessoryId == pLeAccessory.AccessoryId)).Count() < 1)
                        {
                            pLeAccessory.Id = AddNewAccessory(pLeAccessory);
                            AccessoryAdapterMapping accessoryAdapterMapping = new AccessoryAdapterMapping();
                            accessoryAdapterMapping.Accessory = pLeAccessory;
                            accessoryAdapterMapping.Adapter = newAdapter;
                            this.container.Resolve<IAdapterRepositoryProxy>().SaveAccessoryAdapterMapping(accessoryAdapterMapping);
                        }
                        else
                        {
                            AccessoryAdapterMapping accessoryAdapterMapping = new AccessoryAdapterMapping();
                            accessoryAdapterMapping.Accessory = lLAccessoryList.Where(acc => acc.AccessoryId == pLeAccessory.AccessoryId).FirstOrDefault();
                            accessoryAdapterMapping.Adapter = newAdapter;
                            this.container.Resolve<IAdapterRepositoryProxy>().SaveAccessoryAdapterMapping(accessoryAdapterMapping);
                        }

                    }
                }
                var oldXYCalibrationPositionId = pLEadapter.XYCalibrationPositionId.Id;
                Category lLCategory = pLECategoriesList.FirstOrDefault(x => x.Id == pLCategory.Id);
                newAdapter.Category = lLCategory;
                newAdapter.Category.Id = AddNewCategory(lLCategory);


                newAdapter.XYCalibrationPositionId = new AdapterPosition(); // To be saved when SaveAdapter is called.

                // The position Id follows the same max-plus-one rule as the adapter Id, using
                // lLAdapterPositionList.
                newAdapter.XYCalibrationPositionId.Id = (from x in lLAdapterPositionList
                                                         orderby x.Id descending
                                                         select x).First().Id + 1;

                // The adapter is saved here. The position and segment steps below depend on that.
                this.container.Resolve<IAdapterRepositoryProxy>().SaveAdapter(newAdapter);

                
                AdapterPosition newAdapterPosition = ModifySegmentAndAdapterPosition(newAdapter, pLEadapter, oldXYCalibrationPositionId);

                //mapping entries of PLE_MLA3_SEGMENT_PLATE,PLE_MLA3_SEGMENT_TUBE
                HandleSegmentPlateMapping(pLEadapter, null, false);
                // Passing null and false to both segment handlers applies them to pLEadapter
                // alone.
                HandleSegmentTubeMapping(pLEadapter, null, false);

                // The adapter is read again through FillLLAdapters and matched by AdapterId. The
                // position is then set and saved on that loaded object rather than on newAdapter.
                Adapter lLAdapter = this.container.Resolve<IAdapterRepositoryProxy>().FillLLAdapters().Where(adp => adp.AdapterId == newAdapter.AdapterId).FirstOrDefault();
               

                lLAdapter.XYCalibrationPositionId = newAdapterPosition;
                this.container.Resolve<IAdapterRepositoryProxy>().SaveOrUpdate(lLAdapter);


                // Each pLE socket mapping for this adapter is recreated. The socket is matched by
                // name and instrument Id.
                if (pLESockectAdapterMapping.Where(map => map.Adapter.AdapterId == newAdapter.AdapterId).Count() > 0)
                {
                    foreach (SocketAdapterMapping item in pLESockectAdapterMapping.Where(map => map.Adapter.AdapterId == newAdapter.AdapterId).ToList())
                    {
                        SocketAdapterMapping socketAdapterMapping = new SocketAdapterMapping();

                        // If an existing lL socket mapping has a matching socket, that socket is
                        // reused. Otherwise the socket is looked up in lLSocketList.
                        if (lLSockectAdapterMapping.Where(map => map.Socket.Name == item.Socket.Name && map.Socket.Instrument.Id == item.Socket.Instrument.Id).Count() > 0)
                        {
                            socketAdapterMapping.Socket = lLSockectAdapterMapping.Where(map => map.Socket.Name == item.Socket.Name && map.Socket.Instrument.Id == item.Socket.Instrument.Id).FirstOrDefault().Socket;
                            socketAdapterMapping.Adapter = newAdapter;
                            this.container.Resolve<IAdapterRepositoryProxy>().SaveSocketAdapterMapping(socketAdapterMapping);
                        }
                        else
                        {
                            socketAdapterMapping.Socket = lLSocketList.Where(socket => socket.Name == item.Socket.Name && socket.Instrument.Id == item.Socket.Instrument.Id).FirstOrDefault();
                            socketAdapterMapping.Adapter = newAdapter;
                            this.container.Resolve<IAdapterRepositoryProxy>().SaveSocketAdapterMapping(socketAdapterMapping);
                        }

                    }
                }
            }
            catch (Exception)
            {
                // Whatever the exception, the dialog names the adapter by AdapterId. The original
                // exception is replaced by ConfigurationCustomException, so callers see only that
                // type.
                var msg = new RalsatraMessage(ErrorMessages.MessageKeys.Adapter_Add_Error, new object[] { pLEadapter.AdapterId });
                this.ShowErrorDialog(msg, null);
                throw new ConfigurationCustomException();
            }
        }
        #endregion
    }
}
