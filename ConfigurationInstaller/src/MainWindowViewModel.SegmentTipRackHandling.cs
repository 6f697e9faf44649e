/*
 * Copies segment-to-tip-rack mappings from the PLE lists into the LL side, replacing each
 * mapping's segment, adapter and tip rack Ids with the LL Ids. A PLE mapping is handled only when
 * its adapter has a segment in lLSegmentList; otherwise it is skipped. If an LL mapping already
 * names the same tip rack, the LL tip rack Id is reused; otherwise the tip rack is saved under a
 * new Id first. The lLSegmentList and lLAdapterList fields must be filled before the call.
 */
using Unity;
using CommonServiceLocator;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using System.Linq;
using System.Windows;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Presentation;
using Ralsatra.ApplicationFramework.NH.Persistence;
using DraviTec.Common.ObjectModel;
using Ralsatra.ApplicationFramework.Internationalization;
using System.IO.Compression;
using System.Resources;
using System.Xml.Schema;
using System.Xml.Serialization;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Monitoring;
using ConfigurationInstaller.RepositoryProxy;
using ConfigurationInstaller.Properties;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ConfigurationInstaller
{
    public partial class MainWindowViewModel : INotifyPropertyChanged
    {
        private  enum MessageType
        {
            Error,
            Warning,
            Information
        }

        public void ModifySegmentTipRackHandling()
        {

            var mapListPLE = container.Resolve<IAdapterRepositoryProxy>().GetPleSegmentTipRackMapping();
            var mapListLL = container.Resolve<IAdapterRepositoryProxy>().GetLLSegmentTipRackMapping();
           
            foreach(SegmentTipRackMapping map in mapListPLE)
            {
                SegmentTipRackMapping retVal = mapListLL.Where(segTipMap => segTipMap.TipRack.TipRackId == map.TipRack.TipRackId).FirstOrDefault();
                // Matching uses AdapterId and TipRackId, which are compared across both sides,
                // while each Id field is overwritten with the LL value.
                if(lLSegmentList.Where(seg => seg.Adapter.AdapterId == map.Segment.Adapter.AdapterId).Any())
                {
                    map.Segment.Id = lLSegmentList.Where(seg => seg.Adapter.AdapterId == map.Segment.Adapter.AdapterId).FirstOrDefault().Id;
                    // Needs an adapter in lLAdapterList with the same AdapterId; if there is none,
                    // FirstOrDefault returns null and reading Id throws.
                    map.Segment.Adapter.Id = lLAdapterList.Where(adapter => adapter.AdapterId == map.Segment.Adapter.AdapterId).FirstOrDefault().Id;
                    var tipRackList = container.Resolve<IAdapterRepositoryProxy>().GetLLTipRackList();
                    // The check looks at the LL mappings, not at tipRackList, so a matched tip
                    // rack must also be in tipRackList or the Id lookup below throws.
                    if (mapListLL.Where(segTip => segTip.TipRack.TipRackId == map.TipRack.TipRackId).Any()) 
                    {
                        map.TipRack.Id = tipRackList.Where(tipRack => tipRack.TipRackId == map.TipRack.TipRackId).FirstOrDefault().Id;
                        container.Resolve<IAdapterRepositoryProxy>().SaveSegmentTipRackMapping(map);
                    }
                    else
                    {
                        // The new Id is the highest existing Id plus one; for example, Ids 3, 7
                        // and 12 give 13. First() throws when the target has no tip racks. This
                        // branch saves the tip rack and then its mapping.
                        map.TipRack.Id = tipRackList.OrderByDescending(x => x.Id).First().Id + 1;
                        container.Resolve<IAdapterRepositoryProxy>().SaveTipRack(map.TipRack);
                        container.Resolve<IAdapterRepositoryProxy>().SaveSegmentTipRackMapping(map);
                    }
                }
                
            }
        }

        private IServiceLocator GetCurrentServiceLocator()
        {
            return GetServiceLocator();
        }
    }
}
