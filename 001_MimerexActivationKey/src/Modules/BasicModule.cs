/*
 * Base for modules that carry only the 5-byte header. Constructors fix the block length at 5, and
 * the sealed ParseBlock needs at least 5 bytes and a header that declares length 5, so subclasses
 * differ only in module number.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public abstract class BasicModule : LicenseModule
    {        
        private const int MODULELENGTH = 5;
        public BasicModule() : base() { }

        public BasicModule(int ModuleNumber, DateTime ModuleDate, bool TimeLimited) : base(ModuleNumber, MODULELENGTH, ModuleDate, TimeLimited)
        { }

        public sealed override void ParseBlock(byte[] Data, int StartIndex)
        {
            if (Data.Length - StartIndex < MODULELENGTH)
                throw new ActivationKeyException();

            base.ParseBlock(Data, StartIndex);

            if (GetModuleNo() != GetModuleNo() || GetBlockLength() != MODULELENGTH)
                throw new ActivationKeyException();
        }
    }
}
