/*
 * Computes a Fletcher-16 checksum from FromIndex to the end of Data, both running sums modulo 255;
 * Sum2 is the high byte and Sum1 the low byte, matching how ParseKey reads bytes 2-3.
 */
using System;

namespace Mimerex.ActivationKey
{
    public static class Fletcher16
    {
        public static UInt16 Compute(byte[] Data, int FromIndex)
        {
            UInt16 Sum1 = 0, Sum2 = 0;

            for (int i = FromIndex; i < Data.Length; i++)
            {
                Sum1 = (UInt16)((Sum1 + Data[i]) % 255);
                Sum2 = (UInt16)((Sum2 + Sum1) % 255);
            }

            return (UInt16)(Sum2 << 8 | Sum1);
        }
    }
}
