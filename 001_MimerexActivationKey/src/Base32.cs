using System;
using System.Text;

namespace Mimerex.ActivationKey
{
    static class Base32
    {
        public static byte[] Decode(string Input)
        {
            if ((Input.Length <= 0) || ((Input.Length % 8) != 0))
                throw new ActivationKeyException();

            byte[] Result = new byte[(Input.Length / 8) * 5];
            byte[] EBytes = System.Text.Encoding.ASCII.GetBytes(Input.ToCharArray());
            UInt64 Acumulator = 0;
            int AcumulationBits = 0;
            int OutIndex = 0;
            for (int i = 0; i < EBytes.Length; i++)
            {
                byte b = DecodeChar(EBytes[i]);

                // Each character adds 5 bits. After 8 characters, the 40-bit accumulator is
                // written out low byte first into the last slot, so the first character ends up in
                // the top bits of the first output byte.
                Acumulator = (Acumulator << 5) | (UInt64)(b & 0b11111);
                AcumulationBits++;

                if (AcumulationBits >= 8)
                {
                    for (int j = OutIndex + 4; j >= OutIndex; j--)
                    {
                        Result[j] = (byte)(Acumulator & 0b1111_1111);
                        Acumulator >>= 8;
                    }

                    OutIndex += 5;

                    Acumulator = 0;
                    AcumulationBits = 0;
                }
            }
            return Result;
        }

        private static byte DecodeChar(byte Input)
        {
            // Values: A-H map to 0-7, J-N to 8-12, P-Z to 13-23, and 2-9 to 24-31.
            if ((Input >= 'A') && (Input <= 'H'))
                return (byte)(Input - 'A');

            if ((Input >= 'J') && (Input <= 'N'))
                return (byte)(Input - 'J' + 8);

            if ((Input >= 'P') && (Input <= 'Z'))
                return (byte)(Input - 'P' + 13);

            if ((Input >= '2') && (Input <= '9'))
                return (byte)(Input - '2' + 24);

            throw new ActivationKeyException();
        }
    }
}
