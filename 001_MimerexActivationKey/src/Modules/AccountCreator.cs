/*
 * Header-only module; ParseLicenseModule recognizes its MODULENUMBER, and the second constructor
 * builds one directly.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public class AccountCreator : BasicModule
    {
        public AccountCreator() : base() { }
        public const int MODULENUMBER = 3061;

        public AccountCreator(DateTime ModuleDate, bool TimeLimited) : base(MODULENUMBER, ModuleDate, TimeLimited) { }       
    }
}
