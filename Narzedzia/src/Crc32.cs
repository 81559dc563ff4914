/*
 * Computes the standard reflected CRC-32 (polynomial 0xEDB88320) of a byte array and returns it as
 * raw bytes or as a hex string. The 256-entry lookup table is built lazily on the first Oblicz
 * call. ObliczString goes through Oblicz, so the table is always filled before ComputeChecksum
 * indexes into it.
 */
using System;
using System.Text;

namespace Narzedzia
{
    public static class Crc32
    {
        /// <summary>
        /// Stays empty until first use; Oblicz checks Length == 0 to decide whether to fill it.
        /// </summary>
        private static uint[] table = new uint[]{};

        private static uint ComputeChecksum(byte[] bytes)
        {
            uint crc = 0xffffffff;
            for (int i = 0; i < bytes.Length; i++)
            {
                byte index = (byte) (((crc) & 0xff) ^ bytes[i]);
                crc = (uint) ((crc >> 8) ^ table[index]);
            }
            return ~crc;
        }

        public static byte[] Oblicz(byte[] bytes)
        {
            if (table.Length == 0)
            {
                uint poly = 0xedb88320;
                table = new uint[256];
                uint temp = 0;
                for (uint i = 0; i < table.Length; ++i)
                {
                    temp = i;
                    for (int j = 8; j > 0; --j)
                    {
                        if ((temp & 1) == 1)
                        {
                            temp = (uint)((temp >> 1) ^ poly);
                        }
                        else
                        {
                            temp >>= 1;
                        }
                    }
                    table[i] = temp;
                }
            }
            // BitConverter writes the checksum in the machine's byte order, so ObliczString lists
            // the bytes in that order.
            byte[] hashBytes = BitConverter.GetBytes(ComputeChecksum(bytes));
            return hashBytes;            
        }

        public static string ObliczString(byte [] Dane)
        {
            string Hash = string.Empty;
            var hashBytes = Oblicz(Dane);
            for (int k = 0; k < hashBytes.Length; k++)
            {
                // Each byte becomes two uppercase hex digits, e.g. 0x0A gives "A", padded to "0A",
                // so the result is always eight characters.
                Hash += hashBytes[k].ToString("X").PadLeft(2, '0');
            }
            return Hash;
        }
    }
}
