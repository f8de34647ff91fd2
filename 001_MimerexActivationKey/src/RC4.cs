/*
 * Implements the RC4 keystream from an ASCII password and decodes data by XORing each byte with
 * the next keystream byte and with the previous input byte.
 */
using System.Text;

namespace Mimerex.ActivationKey
{
    public class RC4
    {
        private byte[] State;
        private byte IndexI, IndexJ;

        public RC4(string Password)
        {
            DeriveKey(Password);
        }

        private void DeriveKey(string Password)
        {
            State = new byte[256];
            int i;

            // initialization of permuatation array
            for (i = 0; i < 256; i++)
                State[i] = (byte)i;

            int index = 0;
            // Under Encoding.ASCII, characters outside ASCII become '?' before they feed the key
            // schedule.
            byte[] Key = Encoding.ASCII.GetBytes(Password.ToCharArray());

            // permutation function
            for (i = 0; i < 256; i++)
            {
                index = (index + State[i] + Key[i % Key.Length]) % 256;
                SwapState(i, index);
            }
            IndexI = 0;
            IndexJ = 0;
        }

        public byte NextPseudorandom()
        {
            IndexI = (byte)(IndexI + 1);
            IndexJ = (byte)(IndexJ + State[IndexI]);

            SwapState(IndexI, IndexJ);

            return State[(State[IndexI] + State[IndexJ]) % 256];
        }

        public byte[] DecodeData(byte[] Data)
        {
            byte[] ret = new byte[Data.Length];

            // The first byte is XORed with zero; after that, each output depends on the previous
            // ciphertext byte. The keystream keeps advancing across calls, so a second DecodeData
            // on the same instance does not restart it.
            byte PrePlain = 0;
            for (int i = 0; i < Data.Length; i++)
            {
                ret[i] = (byte)(Data[i] ^ NextPseudorandom() ^ PrePlain);
                PrePlain = Data[i];
            }

            return ret;
        }

        private void SwapState(int Index1, int Index2)
        {
            byte Temp = State[Index1];
            State[Index1] = State[Index2];
            State[Index2] = Temp;
        }
    }
}
