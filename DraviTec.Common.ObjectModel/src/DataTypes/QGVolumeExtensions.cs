namespace DraviTec.Common.ObjectModel.DataTypes
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Sums of volumes over a sequence.
    /// </summary>
    public static class QGVolumeExtensions
    {
        /// <summary>
        /// The sum of the volumes the selector picks; zero for an empty sequence.
        /// </summary>
        public static QGVolume Sum<TSource>(this IEnumerable<TSource> source, Func<TSource, QGVolume> selector)
        {
            QGVolume sum = new QGVolume(0);
            foreach (TSource item in source)
            {
                sum += selector(item);
            }

            return sum;
        }
    }
}
