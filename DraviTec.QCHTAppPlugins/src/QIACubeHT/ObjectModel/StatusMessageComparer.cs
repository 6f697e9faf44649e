/*
 * Treats two Notification objects as equal when their status messages show the same UI text and
 * carry the same Time. The hash XORs the hashes of those same two values, so it agrees with
 * Equals.
 */
using DraviTec.Common.ObjectModel;
using System.Collections.Generic;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    internal class StatusMessageComparer : IEqualityComparer<Notification>
    {
        public bool Equals(Notification x, Notification y)
        {
            return x.StatusMessage.RalsatraMessage.ToStringUI() == y.StatusMessage.RalsatraMessage.ToStringUI()
                && x.StatusMessage.Time == y.StatusMessage.Time;
        }

        public int GetHashCode(Notification obj)
        {
            return obj.StatusMessage.RalsatraMessage.ToStringUI().GetHashCode() ^ obj.StatusMessage.Time.GetHashCode();
        }
    }
}
