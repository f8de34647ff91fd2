/*
 * Header-only module defined just by MODULENUMBER; BasicModule enforces the 5-byte block.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public class MobileInventoryModule : BasicModule
    {
        public const int MODULENUMBER = 3341;

        public MobileInventoryModule() : base() { }

        public MobileInventoryModule(DateTime ModuleDate, bool TimeLimited) : base(MODULENUMBER, ModuleDate, TimeLimited) { }
    }
}
