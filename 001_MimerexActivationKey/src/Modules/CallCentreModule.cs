/*
 * Header-only module identified by its MODULENUMBER; BasicModule does all parsing and length
 * checks.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public class CallCentreModule : BasicModule
    {
        public const int MODULENUMBER = 1715;
        public CallCentreModule() : base() { }
        public CallCentreModule(DateTime ModuleDate, bool TimeLimited) : base(MODULENUMBER, ModuleDate, TimeLimited) { }
    }
}
