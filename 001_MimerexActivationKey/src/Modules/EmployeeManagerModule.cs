/*
 * Header-only module whose only addition is MODULENUMBER; the block must declare length 5 when
 * parsed.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public class EmployeeManagerModule : BasicModule
    {
        public const int MODULENUMBER = 3614;

        public EmployeeManagerModule() : base() { }

        public EmployeeManagerModule(DateTime ModuleDate, bool TimeLimited) : base(MODULENUMBER, ModuleDate, TimeLimited) { }
    }
}
