/*
 * BasicModule subclass distinguished solely by MODULENUMBER, selected in ParseLicenseModule.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public class ISOReportingModule : BasicModule
    {
        public const int MODULENUMBER = 3116;

        public ISOReportingModule() : base() { }

        public ISOReportingModule(DateTime ModuleDate, bool TimeLimited) : base(MODULENUMBER, ModuleDate, TimeLimited) { }
    }
}
