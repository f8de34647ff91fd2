/*
 * Header-only module; ParseLicenseModule maps its MODULENUMBER to this type, and BasicModule
 * handles parsing and checks.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public class ElectronicHandoverForms : BasicModule
    {
        public const int MODULENUMBER = 2748;
        public ElectronicHandoverForms() : base() { }
        public ElectronicHandoverForms(DateTime ModuleDate, bool TimeLimited) : base(MODULENUMBER, ModuleDate, TimeLimited) { }
    }
}
