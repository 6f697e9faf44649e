/*
 * Treats two Notification objects as equal when their Guid values are equal, and hashes by that
 * same Guid so equal items share a hash, as Distinct and hash sets require.
 */
using DraviTec.Common.ObjectModel;
using System.Collections.Generic;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Comparer
{
    public class NotificationComparer : IEqualityComparer<Notification>
    {

        bool IEqualityComparer<Notification>.Equals(Notification x, Notification y)
        {
            return (object.Equals(x.Guid, y.Guid));
        }

        int IEqualityComparer<Notification>.GetHashCode(Notification obj)
        {
            return obj.Guid.GetHashCode();
        }
    }
}
