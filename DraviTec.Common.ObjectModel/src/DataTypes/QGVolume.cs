/*
 * Wraps one double of microlitres in a value type so volumes are not mixed up with plain numbers.
 * Every operator builds a new QGVolume from the raw doubles, and comparison, equality and hashing
 * all read that same field. A default instance holds 0.
 */
namespace DraviTec.Common.ObjectModel.DataTypes
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;

    /// <summary>
    /// A liquid volume in microlitres.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct QGVolume : IComparable, IComparable<QGVolume>, IEquatable<QGVolume>
    {
        /// <summary>
        /// The only state; the data contract writes it under the name Value even though the field
        /// is private.
        /// </summary>
        [DataMember(Name = "Value")]
        private double value;

        public QGVolume(double value)
        {
            this.value = value;
        }

        /// <summary>
        /// The volume in microlitres.
        /// </summary>
        public double Value
        {
            get { return value; }
        }

        /// <summary>
        /// The volume as it is shown: in microlitres.
        /// </summary>
        public double ForDisplay()
        {
            return value;
        }

        /// <summary>
        /// Implicit, so a plain number such as 250.0 can be passed wherever a volume is expected;
        /// the reverse needs an explicit cast.
        /// </summary>
        public static implicit operator QGVolume(double value)
        {
            return new QGVolume(value);
        }

        public static explicit operator double(QGVolume volume)
        {
            return volume.value;
        }

        public static QGVolume operator +(QGVolume left, QGVolume right)
        {
            return new QGVolume(left.value + right.value);
        }

        public static QGVolume operator -(QGVolume left, QGVolume right)
        {
            return new QGVolume(left.value - right.value);
        }

        public static QGVolume operator -(QGVolume volume)
        {
            return new QGVolume(-volume.value);
        }

        public static QGVolume operator *(QGVolume volume, double factor)
        {
            return new QGVolume(volume.value * factor);
        }

        public static QGVolume operator *(double factor, QGVolume volume)
        {
            return new QGVolume(volume.value * factor);
        }

        /// <summary>
        /// Multiplies the raw values and keeps the volume type, e.g. volumes of 2 and 3 give a
        /// volume of 6.
        /// </summary>
        public static QGVolume operator *(QGVolume left, QGVolume right)
        {
            return new QGVolume(left.value * right.value);
        }

        public static QGVolume operator /(QGVolume volume, double divisor)
        {
            return new QGVolume(volume.value / divisor);
        }

        /// <summary>
        /// The ratio of two volumes.
        /// </summary>
        public static double operator /(QGVolume left, QGVolume right)
        {
            // Returns a plain number, e.g. 150 / 50 gives 3; a zero divisor yields infinity or NaN
            // from double division, not an exception.
            return left.value / right.value;
        }

        public static bool operator ==(QGVolume left, QGVolume right)
        {
            // Uses double ==, so NaN never equals itself here, whereas Equals below uses
            // double.Equals, under which NaN equals NaN.
            return left.value == right.value;
        }

        public static bool operator !=(QGVolume left, QGVolume right)
        {
            return left.value != right.value;
        }

        public static bool operator <(QGVolume left, QGVolume right)
        {
            return left.value < right.value;
        }

        public static bool operator >(QGVolume left, QGVolume right)
        {
            return left.value > right.value;
        }

        public static bool operator <=(QGVolume left, QGVolume right)
        {
            return left.value <= right.value;
        }

        public static bool operator >=(QGVolume left, QGVolume right)
        {
            return left.value >= right.value;
        }

        public int CompareTo(QGVolume other)
        {
            return value.CompareTo(other.value);
        }

        public int CompareTo(object obj)
        {
            // A null argument sorts before every volume; an argument of any type other than
            // QGVolume throws.
            if (obj == null)
                return 1;
            if (!(obj is QGVolume))
                throw new ArgumentException("Object must be of type QGVolume.", "obj");
            return CompareTo((QGVolume)obj);
        }

        public bool Equals(QGVolume other)
        {
            return value.Equals(other.value);
        }

        public override bool Equals(object obj)
        {
            return obj is QGVolume && Equals((QGVolume)obj);
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override string ToString()
        {
            // Formats with the current culture, so 1.5 shows as 1,5 where the comma is the decimal
            // mark.
            return value.ToString(CultureInfo.CurrentCulture);
        }
    }
}
