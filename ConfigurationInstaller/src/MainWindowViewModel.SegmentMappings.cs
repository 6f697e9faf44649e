/*
 * Moves segment-to-plate and segment-to-tube mappings from the PLE side onto the segments, plates
 * and tubes of an LL adapter. Both methods follow the same path: read the LL adapter's segments,
 * optionally delete the LL mappings already on them, then walk the PLE mappings. For each one they
 * swap in the matching entry from the view model's lLPlateList or lLTubeList, point it at an LL
 * segment and save it. Every repository is resolved from the shared container at each call, and
 * each method keeps the read, remove, then save order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using System.Windows;
using System.Data.SqlServerCe;
using System.Data;
using ConfigurationInstaller.RepositoryProxy;
using ConfigurationInstaller.Properties;
using Unity;
using Microsoft.Practices.Unity.InterceptionExtension;


namespace ConfigurationInstaller
{
    public partial class MainWindowViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// When Update is true, the PLE mappings come from pleAdapter's segments and the LL
        /// adapter's current plate mappings are deleted first. Otherwise they come from segments
        /// whose adapter matches llAdapter, and nothing is deleted.
        /// </summary>
        public void HandleSegmentPlateMapping(Adapter llAdapter, Adapter pleAdapter, bool Update)
        {
            // Read once up front: this list supplies the segment every saved mapping receives, and
            // in update mode it also decides which mappings are removed.
            var llSegmentList = this.container.Resolve<IAdapterRepositoryProxy>().FillLLSegmentList().Where(seg => seg.Adapter.AdapterId == llAdapter.AdapterId).ToList();

            if (Update)
            {
                var pleSegmentList = this.container.Resolve<IAdapterRepositoryProxy>().FillPleSegmentList().Where(seg => seg.Adapter.AdapterId == pleAdapter.AdapterId).ToList();

                var existingPleSegMapList = this.container.Resolve<IAdapterRepositoryProxy>().GetPleSegmentPlateMappingList(pleSegmentList).ToList();

                var existingLlSegMapList = this.container.Resolve<IAdapterRepositoryProxy>().GetLlSegmentPlateMappingList(llSegmentList).ToList();

                // The removal set is built from the list read above, before any save. Mappings
                // written later in this loop are therefore never in it.
                var segMapToRemoveList = new List<SegmentPlateMapping>();
                foreach (var seg in llSegmentList)
                {
                    if (existingLlSegMapList.Where(map => map.Segment.Id == seg.Id).Any())
                    {
                        segMapToRemoveList.AddRange(existingLlSegMapList.Where(map => map.Segment.Id == seg.Id).ToList());
                    }
                }
                // Each mapping is removed one at a time through the adapter repository.
                foreach (var item in segMapToRemoveList)
                {
                    this.container.Resolve<IAdapterRepositoryProxy>().RemoveSegmentPlateMapping(item);
                }

                // Each mapping is changed in place and saved on its own. A failure partway through
                // leaves the earlier ones saved.
                foreach (var segmentPlateMap in existingPleSegMapList)
                {
                    {
                        // The repository plate is found by its Id, but the LL match uses PlateId.
                        // If the mapping's plate has Id 7 and PlateId X, and lLPlateList holds an
                        // entry with PlateId X, the mapping now refers to that entry.
                        var lLPlates = this.container.Resolve<IPlateRepositoryProxy>().FillPlates();
                        var plePlate = lLPlates.Where(plt => plt.Id == segmentPlateMap.Plate.Id).FirstOrDefault();

                        // When no LL plate shares the PlateId, the mapping keeps its original
                        // plate and is still saved below.
                        if (this.lLPlateList.Where(plate => plate.PlateId == plePlate.PlateId).Count() > 0)
                        {
                            segmentPlateMap.Plate = this.lLPlateList.ToList().Where(plate => plate.PlateId == plePlate.PlateId).FirstOrDefault();
                        }
                    }

                    //HandleSegment
                    {
                        // The LL segment list is read again for every mapping; it serves only as
                        // the check that llAdapter has at least one segment.
                        var pleSegList = this.container.Resolve<IAdapterRepositoryProxy>().FillLLSegmentList();
                        var oldsegment = pleSegList.Where(seg => seg.Adapter.AdapterId == llAdapter.AdapterId).ToList();

                        if (oldsegment.Count() > 0)
                        {
                            // Every mapping in the loop receives the same segment, the first of
                            // llSegmentList. Several PLE mappings therefore collapse onto one LL
                            // segment.
                            segmentPlateMap.Segment = llSegmentList.FirstOrDefault();
                            this.container.Resolve<IAdapterRepositoryProxy>().SaveSegmentPlateMappingUpdated(segmentPlateMap);
                        }
                    }
                }
            }
            else
            {
                // Here the PLE segments are filtered by llAdapter's AdapterId, not pleAdapter's.
                var pleSegmentList = this.container.Resolve<IAdapterRepositoryProxy>().FillPleSegmentList().Where(seg => seg.Adapter.AdapterId == llAdapter.AdapterId).ToList();
                var newPlemap = this.container.Resolve<IAdapterRepositoryProxy>().GetPleSegmentPlateMappingList(pleSegmentList).ToList();

                // Same plate swap and segment assignment as the update branch. A mapping is saved
                // only when the LL adapter has segments.
                foreach (var segmentPlateMap in newPlemap)
                {
                    {
                        var lLPlates = this.container.Resolve<IPlateRepositoryProxy>().FillPlates();
                        var plePlate = lLPlates.Where(plt => plt.Id == segmentPlateMap.Plate.Id).FirstOrDefault();

                        if (this.lLPlateList.Where(plate => plate.PlateId == plePlate.PlateId).Count() > 0)
                        {
                            segmentPlateMap.Plate = this.lLPlateList.ToList().Where(plate => plate.PlateId == plePlate.PlateId).FirstOrDefault();
                        }
                    }

                    //HandleSegment
                    {
                        var lLSegmentList = this.container.Resolve<IAdapterRepositoryProxy>().FillLLSegmentList();
                        var lLsegmentList = lLSegmentList.Where(seg => seg.Adapter.AdapterId == llAdapter.AdapterId).ToList();

                        if (lLsegmentList.Count() > 0)
                        {
                            segmentPlateMap.Segment = llSegmentList.FirstOrDefault();
                            this.container.Resolve<IAdapterRepositoryProxy>().SaveSegmentPlateMappingUpdated(segmentPlateMap);
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Tube counterpart of HandleSegmentPlateMapping. Tubes come from FillPleTubes and are
        /// matched against lLTubeList by TubeId. The check for LL segments uses GetSegmentList with
        /// llAdapter.Id rather than filtering by AdapterId.
        /// </summary>
        public void HandleSegmentTubeMapping(Adapter llAdapter, Adapter pleAdapter, bool Update)
        {
            var llsegmentList = this.container.Resolve<IAdapterRepositoryProxy>().FillLLSegmentList().Where(seg => seg.Adapter.AdapterId == llAdapter.AdapterId).ToList();

            if (Update)
            {
                var pleSegmentList = this.container.Resolve<IAdapterRepositoryProxy>().FillPleSegmentList().Where(seg => seg.Adapter.AdapterId == pleAdapter.AdapterId).ToList();

                // Unlike the plate version, these mapping results are used as returned, without
                // being copied to a list.
                var existingPleSegMapList = this.container.Resolve<IAdapterRepositoryProxy>().GetPleSegmentTubeMappingList(pleSegmentList);
                
                var existingLlSegMapList = this.container.Resolve<IAdapterRepositoryProxy>().GetLlSegmentTubeMappingList(llsegmentList);
                
                // Each LL segment adds every existing tube mapping that carries its Id. With
                // segments 3 and 5 and mappings on 3, 3 and 9, two mappings are queued.
                var segMapToRemoveList = new List<SegmentTubeMapping>();
                foreach (var seg in llsegmentList)
                {
                    if (existingLlSegMapList.Where(map => map.Segment.Id == seg.Id).Any())
                    {
                        segMapToRemoveList.AddRange(existingLlSegMapList.Where(map => map.Segment.Id == seg.Id).ToList());
                    }
                }
                
                // All queued mappings are removed before any PLE tube mapping is reassigned.
                foreach (var item in segMapToRemoveList)
                {
                    this.container.Resolve<IAdapterRepositoryProxy>().RemovSegmentTubeMapping(item);
                }

                foreach (var segmentTubeMap in existingPleSegMapList)
                {
                    {
                        // All PLE tubes are read again for every mapping and searched by Id. The
                        // resulting TubeId then selects the LL tube.
                        var lLTubes = this.container.Resolve<ITubeRepositoryProxy>().FillPleTubes();
                        var pleTube = lLTubes.Where(tube => tube.Id == segmentTubeMap.Tube.Id).FirstOrDefault();

                        // When no LL tube shares the TubeId, the mapping keeps its PLE tube.
                        if (this.lLTubeList.Where(tube => tube.TubeId == pleTube.TubeId).Count() > 0)
                        {
                            segmentTubeMap.Tube = this.lLTubeList.FirstOrDefault(tube => tube.TubeId == pleTube.TubeId);
                        }
                    }

                    //HandleSegment
                    {
                        // The count of llAdapter's segments decides whether this mapping is saved
                        // at all.
                        var oldsegment = this.container.Resolve<IAdapterRepositoryProxy>().GetSegmentList(llAdapter.Id);
                        if (oldsegment.Count > 0)
                        {
                            // First takes the first LL segment read at the start, so all saved
                            // tube mappings share that segment.
                            segmentTubeMap.Segment = llsegmentList.First();
                            this.container.Resolve<IAdapterRepositoryProxy>().SaveSegmentTubeMappingUpdated(segmentTubeMap);
                        }
                    }
                }
            }
            else
            {
                // As in the plate method, the non-update path selects PLE segments by llAdapter's
                // AdapterId and removes nothing.
                var pleSegmentList = this.container.Resolve<IAdapterRepositoryProxy>().FillPleSegmentList().Where(seg => seg.Adapter.AdapterId == llAdapter.AdapterId).ToList();
                var newPlemap = this.container.Resolve<IAdapterRepositoryProxy>().GetPleSegmentTubeMappingList(pleSegmentList);


                // Each mapping gets the tube swap, the segment check and the save, in that order.
                foreach (var segmentTubeMap in newPlemap)
                {
                    {
                        var lLTubes = this.container.Resolve<ITubeRepositoryProxy>().FillPleTubes();
                        var pleTube = lLTubes.Where(tube => tube.Id == segmentTubeMap.Tube.Id).FirstOrDefault();
                        if (this.lLTubeList.Where(tube => tube.TubeId == pleTube.TubeId).Count() > 0)
                        {
                            segmentTubeMap.Tube = this.lLTubeList.FirstOrDefault(tube => tube.TubeId == pleTube.TubeId);
                        }
                    }

                    //HandleSegment
                    {
                        // GetSegmentList is called again for each mapping, giving the same count
                        // check as in the update branch.
                        var oldsegment = this.container.Resolve<IAdapterRepositoryProxy>().GetSegmentList(llAdapter.Id);
                        if (oldsegment.Count > 0)
                        {
                            segmentTubeMap.Segment = llsegmentList.First();
                            this.container.Resolve<IAdapterRepositoryProxy>().SaveSegmentTubeMappingUpdated(segmentTubeMap);
                        }
                    }
                }
            }
        }
    }

}
