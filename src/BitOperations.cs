/*
 * Static helpers for bit and word handling. They test and set single bits of a uint, split a
 * 16-bit word into a low-byte-first byte pair and join it back, split a 32-bit int into a
 * low-word-first pair of 16-bit words and join it back, and swap the two bytes of a 16-bit word.
 */
using System;

namespace ConfiguratorDGSLight
{
    /// <summary>
    /// Операции с битами и словами регистров. Байт 0 - младший байт слова, слово 0 - младшее слово
    /// числа.
    /// </summary>
    public static class BitOperations
    {
        public static int getBit(uint value, int bit)
        {
            // Shifts the wanted bit down to position 0 and masks it, so the result is always 0 or
            // 1.
            return (int)((value >> bit) & 0x01);
        }

        public static uint setBit(uint value, int bit, int state)
        {
            // Only state 0 clears the bit; any other state sets it. For example, setBit(0b1010, 1,
            // 0) gives 0b1000.
            if (state == 0) return value & ~(1u << bit);
            return value | (1u << bit);
        }

        public static byte[] ShortToBytes(ushort value)
        {
            // For example, 0x1234 gives {0x34, 0x12}.
            return new byte[] { (byte)(value & 0xFF), (byte)(value >> 8) };
        }

        public static ushort BytesToShort(byte lo, byte hi)
        {
            return (ushort)((hi << 8) | lo);
        }

        public static int ShortsToInteger(ushort hi, ushort lo)
        {
            // If hi is 0x8000 or more, the result is a negative int. For example, hi 0x0001 and lo
            // 0x0002 give 0x00010002.
            return (hi << 16) | lo;
        }

        public static ushort[] IntegerToShorts(int value)
        {
            // The low word comes first, which is the reverse of the ShortsToInteger parameter
            // order. For example, 0x00010002 gives {0x0002, 0x0001}.
            return new ushort[] { (ushort)(value & 0xFFFF), (ushort)((value >> 16) & 0xFFFF) };
        }

        public static ushort SwapUInt16(ushort value)
        {
            // The cast drops the bits that were shifted above bit 15. For example, 0x1234 gives
            // 0x3412.
            return (ushort)((value << 8) | (value >> 8));
        }
    }
}
