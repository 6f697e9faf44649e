using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    /// <summary>
    /// Contains helpers for interop-related marshaling operations.
    /// </summary>
    public sealed class MarshalingHelper
    {
        /// <summary>
        /// Avoid instantiating.
        /// </summary>
        private MarshalingHelper()
        {
        }

        /// <summary>
        /// Returns an IntPtr based on the input T[] array.
        /// </summary>
        /// <typeparam name="T">A structure to transform to an IntPtr.</typeparam>
        /// <param name="inputArray">The input array to transform.</param>
        /// <returns>An IntPtr that describes the array.</returns>
        [SuppressMessage("Microsoft.Security", "CA2122", Justification = "Technically necessary.")]
        public static IntPtr IntPtrFromStructArray<T>(T[] inputArray) where T : new()
        {
            // Number of objects
            int size = inputArray.Length;

            // Allocate the buffer
            IntPtr destination = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(T)) * size);

            // Elements are written back to back in array order, so element i starts at i times the
            // structure size, e.g. 3 elements of 12 bytes occupy offsets 0, 12 and 24 of a 36-byte
            // buffer.
            for (int i = 0; i < size; i++)
            {
                // Passing false means nothing is freed at the target first, which fits because the
                // buffer was just allocated and holds no earlier structures.
                Marshal.StructureToPtr(inputArray[i], new IntPtr(destination.ToInt64() + (i * Marshal.SizeOf(inputArray[i]))), false);
            }

            // The caller owns this buffer and has to release it, for example through
            // StructArrayFromIntPtr, which frees it after reading.
            return destination;
        }

        /// <summary>
        /// Returns an IntPtr based on the input T[,] array.
        /// </summary>
        /// <typeparam name="T">A structure to transform to an IntPtr.</typeparam>
        /// <param name="inputArray">The input array to transform.</param>
        /// <returns>An IntPtr that describes the array.</returns>
        [SuppressMessage("Microsoft.Security", "CA2122", Justification = "Technically necessary.")]
        [SuppressMessage("Microsoft.Performance", "CA1814", Justification = "The array is never jagged, so it makes sense here.")]
        public static IntPtr IntPtrFromStructArray2Dim<T>(T[,] inputArray) where T : new()
        {
            // Sizes of m x n
            int size1 = inputArray.GetLength(0);
            // The native layout is row-major: element [i, j] sits at index i * size2 + j, e.g. [1,
            // 2] in a 3 x 4 array is slot 6.
            int size2 = inputArray.GetLength(1);

            // Allocate the buffer
            IntPtr destination = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(T)) * size1 * size2);

            for (int i = 0; i < size1; i++)
            {
                for (int j = 0; j < size2; j++)
                {
                    Marshal.StructureToPtr(inputArray[i, j], new IntPtr(destination.ToInt64() + (((i * size2) + j) * Marshal.SizeOf(inputArray[i, j]))), false);
                }
            }

            // The caller owns this buffer in the same way as the one-dimensional version.
            return destination;
        }

        /// <summary>
        /// Brings a structure back to its original format.
        /// </summary>
        /// <typeparam name="T">A structure to transform to an array.</typeparam>
        /// <param name="outArray">The IntPtr to transform.</param>
        /// <param name="size">The size of the resulting output.</param>
        /// <returns>An array of a given structure.</returns>
        [SuppressMessage("Microsoft.Security", "CA2122", Justification = "Technically necessary.")]
        public static T[] StructArrayFromIntPtr<T>(IntPtr outArray, int size) where T : new()
        {
            T[] result = new T[size];
            // An empty result returns early, since result[0] is needed below to measure the
            // element size; in that case the buffer is not freed here.
            if (size == 0)
            {
                return result;
            }

            IntPtr curArray = outArray;
            int pitch = Marshal.SizeOf(result[0]);
            for (int i = 0; i < size; i++)
            {
                // Element i is read from offset i * pitch, matching the layout written by
                // IntPtrFromStructArray.
                IntPtr element = new IntPtr(i * pitch + curArray.ToInt64());
                result[i] = (T)Marshal.PtrToStructure(element, typeof(T));
                // Each element's nested unmanaged fields are released after copying, so the
                // managed copy is the only one left.
                Marshal.DestroyStructure(element, typeof(T));
            }

            // This takes ownership of the buffer; the pointer must not be used or freed again
            // after the call.
            Marshal.FreeCoTaskMem(outArray);

            return result;
        }

        /// <summary>
        /// Brings a structure back to its original format.
        /// </summary>
        /// <typeparam name="T">A structure to transform to an array.</typeparam>
        /// <param name="outArray">The IntPtr to transform.</param>
        /// <param name="sizeOuter">The size of the outer resulting output.</param>
        /// <param name="sizeInner">The size of the inner resulting output.</param>
        /// <returns>An array of a given structure.</returns>
        [SuppressMessage("Microsoft.Security", "CA2122", Justification = "Technically necessary.")]
        [SuppressMessage("Microsoft.Performance", "CA1814", Justification = "The array is never jagged, so it makes sense here.")]
        public static T[,] StructArray2DimFromIntPtr<T>(IntPtr outArray, int sizeOuter, int sizeInner) where T : new()
        {
            // Here zero sizes skip both loops, but the buffer is still freed.
            T[,] result = new T[sizeOuter, sizeInner];

            IntPtr curArray = outArray;

            for (int i = 0; i < sizeOuter; i++)
            {
                for (int j = 0; j < sizeInner; j++)
                {
                    // The cursor walks the buffer in row-major order, so the inner index changes
                    // fastest, matching IntPtrFromStructArray2Dim.
                    result[i, j] = (T)Marshal.PtrToStructure(curArray, typeof(T));
                    Marshal.DestroyStructure(curArray, typeof(T));

                    int pitch = Marshal.SizeOf(result[i, j]);
                    curArray = curArray + pitch;
                }
            }

            // The buffer is freed here, so the caller must not use or free it afterwards.
            Marshal.FreeCoTaskMem(outArray);

            return result;
        }
    }
}
