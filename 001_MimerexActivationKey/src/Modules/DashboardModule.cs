/*
 * BasicModule subclass that adds only its MODULENUMBER, used by ParseLicenseModule to pick this
 * type.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public class DashboardModule : BasicModule
    {
        public const int MODULENUMBER = 2714;

        public DashboardModule() : base() { }

        public DashboardModule(DateTime ModuleDate, bool TimeLimited) : base(MODULENUMBER, ModuleDate, TimeLimited) { }
    }
}
