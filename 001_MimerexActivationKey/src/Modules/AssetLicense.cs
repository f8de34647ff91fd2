/*
 * Module with an 8-byte block: the 5-byte header plus a computer count. ParseBlock checks for
 * enough bytes before parsing, then requires the parsed header to carry this module's number and
 * length 8.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public class AssetLicense : LicenseModule
    {
        public const int MODULENUMBER = 1253;
        private const int MODULELENGTH = 8;

        private int ComputerCount;

        public AssetLicense() : base() { }
        public AssetLicense(DateTime ModuleDate, bool TimeLimited, int ComputerCount) : base(MODULENUMBER, MODULELENGTH, ModuleDate, TimeLimited)
        {
            this.ComputerCount = ComputerCount;
        }

        public int GetComputerCount()
        {
            return this.ComputerCount;
        }

        public override bool isValid()
        {
            return base.isValid();            
        }

        public override void ParseBlock(byte[] Data, int StartIndex)
        {
            if (Data.Length - StartIndex < MODULELENGTH)
                throw new ActivationKeyException();

            base.ParseBlock(Data, StartIndex);

            if (GetModuleNo() != MODULENUMBER || GetBlockLength() != MODULELENGTH)
                throw new ActivationKeyException();

            // ComputerCount is 21 bits: byte 5 shifted left 13, byte 6 shifted left 5, and the top
            // 5 bits of byte 7; bytes 0x00, 0x03, 0x20 give 96 + 4 = 100.
            ComputerCount = (Data[StartIndex + HEADERLENGTH + 0] << 13) | (Data[StartIndex + HEADERLENGTH + 1] << 5) | ((Data[StartIndex + HEADERLENGTH + 2] >> 3) & 0b1_1111);
        }
    }
}
