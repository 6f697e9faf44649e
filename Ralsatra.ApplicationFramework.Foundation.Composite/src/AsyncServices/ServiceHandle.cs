/*
 * Identifies one asynchronous service operation by a Guid fixed at construction. Equality, hashing
 * and ToString all use that Guid, so handles act as dictionary keys.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices
{
    using System;

    public class ServiceHandle
    {
        /// <summary>
        /// Each new instance gets a fresh Guid, so two separately created handles compare unequal.
        /// </summary>
        private readonly Guid id = Guid.NewGuid();

        public Guid Id
        {
            get { return this.id; }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var other = obj as ServiceHandle;

            if (other == (ServiceHandle)null)
            {
                return false;
            }

            return (this.Id == other.Id);
        }

        public bool Equals(ServiceHandle otherServiceHandle)
        {
            if (otherServiceHandle == (ServiceHandle)null)
            {
                return false;
            } 

            return (this.Id == otherServiceHandle.Id);
        }

        /// <summary>
        /// ReferenceEquals makes two nulls equal, and a single null gives false. The object casts
        /// avoid calling this operator recursively.
        /// </summary>
        public static bool operator ==(ServiceHandle leftServiceHandle, ServiceHandle rightServiceHandle)
        {
            if (ReferenceEquals(leftServiceHandle, rightServiceHandle))
            {
                return true;
            }

            if (((object)leftServiceHandle == null) || ((object)rightServiceHandle == null))
            {
                return false;
            }

            return (leftServiceHandle.Id == rightServiceHandle.Id);
        }

        public static bool operator !=(ServiceHandle leftServiceHandle, ServiceHandle rightServiceHandle)
        {
            return !(leftServiceHandle == rightServiceHandle);
        }

        /// <summary>
        /// Hashing the Id matches Equals, so equal handles map to the same dictionary bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        public override string ToString()
        {
            return this.Id.ToString();
        }
    }
}
