/*
 * Header-only module registered under MODULENUMBER, parsed by BasicModule and constructible
 * directly with a date and time limit.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public class AttendanceModule : BasicModule
    {
        public const int MODULENUMBER = 943;

        public AttendanceModule() : base() { }
        public AttendanceModule(DateTime ModuleDate, bool TimeLimited) : base(MODULENUMBER, ModuleDate, TimeLimited) { }
    }
}
