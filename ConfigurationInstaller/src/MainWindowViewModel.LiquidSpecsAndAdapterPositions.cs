/*
 * Copies liquid container specs, volume profiles, segments and adapter positions from the PLE side
 * into the LL side, giving the copied records fresh ids. The tube and plate methods share one
 * pattern. First they resolve the PLE spec's shape from pLEShapeList. Depending on
 * LiquidContainerSpecComparer, they then either save the PLE spec under a new id and re-point its
 * volume profiles to it, or remove the LL spec's volume profiles and re-point the PLE profiles to
 * the existing LL spec. ModifySegmentAndAdapterPosition renumbers one PLE adapter's segments and
 * positions onto a new adapter and returns the LL position that replaces the PLE XY calibration
 * position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Unity;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Internationalization;
using ConfigurationInstaller.RepositoryProxy;
using MessageKeys = ConfigurationInstaller.Resources.ErrorMessages.MessageKeys;

namespace ConfigurationInstaller
{
    /// <summary>
    /// The MainWindow's View Model
    /// </summary>
    public partial class MainWindowViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Reconciles the two tubes' liquid container specs. pLTube's spec object is changed in
        /// place, and in the branch taken when the comparer returns 0 that same object is also
        /// assigned to lLtube.
        /// </summary>
        private void UpdateLiquidSpecAndVolumeProfileBaseForTube(Tube lLtube, Tube pLTube)
        {

            // Retrieving Shape using the shape in PLE Tube.
            try
            {
                LiquidContainerSpec pLLiquidContainerSpec = new LiquidContainerSpec();
                // This assignment replaces the instance constructed above, so
                // pLLiquidContainerSpec and pLTube.LiquidContainerSpec are one object, and changes
                // through either name affect both.
                pLLiquidContainerSpec = pLTube.LiquidContainerSpec;

                // FirstOrDefault leaves Shape null when no shape in pLEShapeList has this id.
                Shape lookupShape = pLEShapeList.Where(shape => shape.Id == pLLiquidContainerSpec.Shape.Id).FirstOrDefault();
                pLTube.LiquidContainerSpec.Shape = lookupShape;

                // Add LL Liquid ContainerSpec, If LLSpec and PLESpec are not equal.
                if (LiquidContainerSpecComparer(lLtube.LiquidContainerSpec, pLTube.LiquidContainerSpec) == 0)
                {
                    //set previous shape.
                    Shape previousShape = pLTube.LiquidContainerSpec.Shape;
                    // The list is materialised while the spec still carries its PLE id. After the
                    // id is renumbered below, this filter would no longer match those profiles.
                    List<VolumeProfileBase> releventPleVolumeProfileBaseList = pLeVolumeProfileBaseList.Where(x => x.LiquidContainerSpec.Id == pLLiquidContainerSpec.Id).ToList();
                    //Shape Entity Save
                    pLTube.LiquidContainerSpec.Shape.Id = AddNewShapeId(previousShape);

                    // Assigning Sequence Id
                    pLLiquidContainerSpec.Id = lLLiquidContainerSpecList.OrderByDescending(x => x.Id).First().Id + 1;
                    // The spec id set just above is one more than the highest LL spec id, so ids
                    // 4, 9 and 7 give 10. An empty lLLiquidContainerSpecList makes First throw,
                    // which ends in the catch. Both sides of this assignment reach the same spec
                    // object.
                    pLLiquidContainerSpec.Shape.Id = pLTube.LiquidContainerSpec.Shape.Id;
                    //liquidContianerSpec entity Save.
                    container.Resolve<ITubeRepositoryProxy>().SaveLiquidContainerSpec(pLLiquidContainerSpec);

                    // From here on, lLtube and pLTube share the renumbered spec object.
                    lLtube.LiquidContainerSpec = pLLiquidContainerSpec;

                    // The guard tests the whole PLE profile list, not the filtered one, so a spec
                    // with no matching profiles still reaches the save with an empty list.
                    if (pLeVolumeProfileBaseList.Count > 0)
                    {
                        //Entity - VolumeProfileBase save Liquid Container Spec container ID
                        foreach (VolumeProfileBase volumeProfileBase in releventPleVolumeProfileBaseList)
                        {
                            // Setting Id on each profile's own spec reference makes the saved
                            // profiles point at the new spec id.
                            volumeProfileBase.LiquidContainerSpec.Id = pLLiquidContainerSpec.Id;
                        }
                        container.Resolve<ITubeRepositoryProxy>().SaveVolumeProfileBaseList(releventPleVolumeProfileBaseList);
                    }
                }

                // Remove LL Liquid ContainerSpec, If LLSpec and PLESpec are equal.
                else
                {
                    LiquidContainerSpec lLLiquidContainerSpec = new LiquidContainerSpec();
                    // The LL tube keeps its existing spec; the instance constructed above is
                    // replaced.
                    lLLiquidContainerSpec = lLtube.LiquidContainerSpec;

                    //Removing previous Volume profile which containes diameter.
                    container.Resolve<IPlateRepositoryProxy>().RemoveVolumeProfileBase(lLLiquidContainerSpec);

                    // After the LL spec's profiles are removed, the PLE spec's profiles are moved
                    // under the LL spec id. The LL spec keeps its id and gains the PLE profiles.
                    List<VolumeProfileBase> releventPleVolumeProfileBaseList = pLeVolumeProfileBaseList.Where(x => x.LiquidContainerSpec.Id == pLLiquidContainerSpec.Id).ToList();
                    //Changing PLE LiquidContainerSpec with LLLiquidContainerSpec and SavingVPB.
                    foreach (var volumeProfileBase in releventPleVolumeProfileBaseList)
                    {
                        volumeProfileBase.LiquidContainerSpec.Id = lLLiquidContainerSpec.Id;
                    }
                    container.Resolve<ITubeRepositoryProxy>().SaveVolumeProfileBaseList(releventPleVolumeProfileBaseList);
                }


            }
            catch (Exception)
            {
                // Any failure in either branch, such as an empty LL spec list, is reported with
                // the tube id. It is then rethrown as ConfigurationCustomException, so callers see
                // that type rather than the original exception.
                RalsatraMessage QMessage = new RalsatraMessage(MessageKeys.Tube_Add_Error, pLTube.TubeId);
                ShowErrorDialog(QMessage);
                throw new ConfigurationCustomException();
            }



        }

        /// <summary>
        /// Follows the same steps as the tube method, applied to plates. The saves still go through
        /// ITubeRepositoryProxy and the removal through IPlateRepositoryProxy.
        /// </summary>
        private void UpdateLiquidSpecAndVolumeProfileBaseForPlate(Plate lLPlate, Plate pLPlate)
        {

            // Retrieving Shape using the shape in PLE Plate.
            try
            {
                LiquidContainerSpec pLLiquidContainerSpec = new LiquidContainerSpec();
                pLLiquidContainerSpec = pLPlate.LiquidContainerSpec;

                Shape lookupShape = pLEShapeList.Where(shape => shape.Id == pLLiquidContainerSpec.Shape.Id).FirstOrDefault();
                pLPlate.LiquidContainerSpec.Shape = lookupShape;

                // Add LL Liquid ContainerSpec, If LLSpec and PLESpec are not equal.
                if (LiquidContainerSpecComparer(lLPlate.LiquidContainerSpec, pLPlate.LiquidContainerSpec) == 0)
                {
                    //set previous shape.
                    Shape previousShape = pLPlate.LiquidContainerSpec.Shape;
                    // The list is built before the spec id is renumbered, for the same reason as
                    // in the tube method.
                    List<VolumeProfileBase> releventPleVolumeProfileBaseList = pLeVolumeProfileBaseList.Where(x => x.LiquidContainerSpec.Id == pLLiquidContainerSpec.Id).ToList();
                    //Shape Entity Save
                    pLPlate.LiquidContainerSpec.Shape.Id = AddNewShapeId(previousShape);

                    // Assigning Sequence Id
                    pLLiquidContainerSpec.Id = lLLiquidContainerSpecList.OrderByDescending(x => x.Id).First().Id + 1;
                    pLLiquidContainerSpec.Shape.Id = pLPlate.LiquidContainerSpec.Shape.Id;
                    //liquidContianerSpec entity Save.
                    container.Resolve<ITubeRepositoryProxy>().SaveLiquidContainerSpec(pLLiquidContainerSpec);

                    // From here on, lLPlate and pLPlate share the renumbered spec object.
                    lLPlate.LiquidContainerSpec = pLLiquidContainerSpec;

                    if (pLeVolumeProfileBaseList.Count > 0)
                    {
                        //Entity - VolumeProfileBase save Liquid Container Spec container ID
                        foreach (VolumeProfileBase volumeProfileBase in releventPleVolumeProfileBaseList)
                        {
                            volumeProfileBase.LiquidContainerSpec.Id = pLLiquidContainerSpec.Id;
                        }
                        container.Resolve<ITubeRepositoryProxy>().SaveVolumeProfileBaseList(releventPleVolumeProfileBaseList);
                    }
                }

                // Remove LL Liquid ContainerSpec, If LLSpec and PLESpec are equal.
                else
                {
                    LiquidContainerSpec lLLiquidContainerSpec = new LiquidContainerSpec();
                    lLLiquidContainerSpec = lLPlate.LiquidContainerSpec;

                    //Removing previous Volume profile which containes diameter.
                    container.Resolve<IPlateRepositoryProxy>().RemoveVolumeProfileBase(lLLiquidContainerSpec);

                    List<VolumeProfileBase> releventPleVolumeProfileBaseList = pLeVolumeProfileBaseList.Where(x => x.LiquidContainerSpec.Id == pLLiquidContainerSpec.Id).ToList();
                    //Changing PLE LiquidContainerSpec with LLLiquidContainerSpec and SavingVPB.
                    foreach (var volumeProfileBase in releventPleVolumeProfileBaseList)
                    {
                        volumeProfileBase.LiquidContainerSpec.Id = lLLiquidContainerSpec.Id;
                    }
                    container.Resolve<ITubeRepositoryProxy>().SaveVolumeProfileBaseList(releventPleVolumeProfileBaseList);
                }


            }
            catch (Exception)
            {
                // The error dialog names the plate by PlateId and uses Plate_Add_Error.
                RalsatraMessage QMessage = new RalsatraMessage(MessageKeys.Plate_Add_Error, pLPlate.PlateId);
                ShowErrorDialog(QMessage);
                throw new ConfigurationCustomException();
            }
        }


        /// <summary>
        /// Modify Segment and AdapterPosition. 
        /// </summary>
        /// <param name="newAdapter"></param>
        /// <param name="pLeAdapter"></param>
        /// <param name="pleXYCalibrationPositionId"></param>
        /// <returns>Updated Linux AdapterPosition</returns>
        public AdapterPosition ModifySegmentAndAdapterPosition(Adapter newAdapter, Adapter pLeAdapter, int pleXYCalibrationPositionId)
        {
            // This stays 0 when no copied position matches the calibration id, and the final
            // lookup then searches for Id 0.
            int XYCalibrationAdapterPosition = default(int);
            //Filtering Segments based on Adapter Id from list retrieved from database.
            IList<Segment> relevantSegmentList = container.Resolve<IAdapterRepositoryProxy>().FillPleSegmentList().Where(seg => seg.Adapter.AdapterId == pLeAdapter.AdapterId).ToList();
            IList<Segment> linuxSegmentList = container.Resolve<IAdapterRepositoryProxy>().FillLLSegmentList();
            IList<AdapterPosition> pleAdapterPositionList = container.Resolve<IAdapterRepositoryProxy>().FillPleAdapterPositionList();
            AdapterPosition pleCalibrationAdapterPosition = pleAdapterPositionList.Where(pos => pos.Id == pleXYCalibrationPositionId).FirstOrDefault();
            // New segment ids continue from the highest LL segment id, so a maximum of 12 gives
            // 13, 14 and so on for successive PLE segments. An empty LL segment list makes First
            // throw, and nothing here catches it.
            int LLSegmentId = linuxSegmentList.OrderByDescending(x => x.Id).First().Id + 1;
            foreach (Segment relevantSegment in relevantSegmentList)
            {
                // The PLE id is kept because the positions below are filtered by it after the
                // segment's Id has been overwritten.
                int pleSegmentId = relevantSegment.Id;
                relevantSegment.Id = LLSegmentId;
                // Each copied segment is attached to the new adapter rather than pLeAdapter.
                relevantSegment.Adapter = newAdapter;
                bool isPlecalibrationAdpterPos = default(bool);
                //Filtering Adapter Posittion based on Segment Id from list retrieved from database.
                List<AdapterPosition> relevantAdapterPositionList = container.Resolve<IAdapterRepositoryProxy>().FillPleAdapterPositionList().Where(adapterPostition => adapterPostition.Segment.Id == pleSegmentId).ToList();
                foreach (AdapterPosition relevantAdapterPosition in relevantAdapterPositionList)
                {
                    // The comparison runs before the position receives its new id, because
                    // afterwards it no longer carries its PLE id.
                    isPlecalibrationAdpterPos = relevantAdapterPosition.Id == pleCalibrationAdapterPosition.Id;
                    relevantAdapterPosition.Segment = relevantSegment;
                    // Each position is re-parented to the renumbered segment, and its Id is
                    // replaced by the value AddNewAdapterPosition returns.
                    relevantAdapterPosition.Id = AddNewAdapterPosition(relevantAdapterPosition);

                    //If XYCalibration Adapterposition found in PLE then mark that Adapter Postion Id as the new calibration Position.
                    if (isPlecalibrationAdpterPos)
                    {
                        // This records the new id, not the PLE one, so the lookup at the end finds
                        // the LL copy.
                        XYCalibrationAdapterPosition = relevantAdapterPosition.Id;
                    }
                }
                // A segment is saved only after all its positions have been added, and the next
                // segment then takes the following id.
                container.Resolve<IAdapterRepositoryProxy>().SaveSegment(relevantSegment);
                LLSegmentId = LLSegmentId + 1;
            }

            // The LL positions are read again after the additions. The method returns the one
            // whose Id was recorded for calibration, or null when none has that Id.
            IList<AdapterPosition> LLAdapterPositionList = container.Resolve<IAdapterRepositoryProxy>().FillUpdatedLLAdapterPositionList();
            AdapterPosition updatedLLAdapterPosition = LLAdapterPositionList.Where(pos => pos.Id == XYCalibrationAdapterPosition).FirstOrDefault();
            return updatedLLAdapterPosition;
        }

    }

   
}
