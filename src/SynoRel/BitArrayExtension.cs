/*
 * Reads a BitArray of up to 64 bits as an int or long through one shared int buffer, and writes an
 * int's four bytes into a byte array at an offset in the machine's native byte order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SynoRel
{
    /// <summary>
    ///     Some bit array utilities, including conversion of bit arrays to integers
    ///     and writing integers into byte buffers.
    /// </summary>
    public static class BitArrayExtension
    {
        /// <summary>
        /// Reused by both getInt and getLong, and cleared before each copy, so bits from an
        /// earlier, longer array never show up in a shorter array's result.
        /// </summary>
        private static readonly int[] array = new int[2];

        public static int getInt(this BitArray bitArray)
        {
            if (bitArray.Length > 32)
                throw new ArgumentException("Argument length shall be at most 32 bits.");

            Array.Clear(array, 0, array.Length);
            bitArray.CopyTo(array, 0);

            return array[0];
        }

        public static long getLong(this BitArray bitArray)
        {
            if (bitArray.Length > 64)
                throw new ArgumentException("Argument length shall be at most 64 bits.");

            Array.Clear(array, 0, array.Length);
            bitArray.CopyTo(array, 0);

            // Both words go through uint so the low word is not sign-extended: a low word of -1 is
            // added as 4294967295 instead of being subtracted.
            return (uint) array[0] + ((long) (uint) array[1] << 32);
        }

        public static void toBytes(this int intValue, ref byte[] bytes, int offset)
        {
            // On little-endian machines the lowest byte goes to offset, so 0x01020304 is written
            // as 04 03 02 01; otherwise the order is reversed.
            if (BitConverter.IsLittleEndian)
            {
                bytes[offset + 3] = (byte) (intValue >> 24);
                bytes[offset + 2] = (byte) (intValue >> 16);
                bytes[offset + 1] = (byte) (intValue >> 8);
                bytes[offset] = (byte) intValue;
            }
            else
            {
                bytes[offset] = (byte) (intValue >> 24);
                bytes[offset + 1] = (byte) (intValue >> 16);
                bytes[offset + 2] = (byte) (intValue >> 8);
                bytes[offset + 3] = (byte) intValue;
            }
        }
    }
}
