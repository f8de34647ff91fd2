/*
 * Header-only module keyed by MODULENUMBER; creation and parsing go through BasicModule's
 * constructors and sealed ParseBlock.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public class ConfigurationManagerModule : BasicModule
    {
        public const int MODULENUMBER = 1533;
        public ConfigurationManagerModule() : base() { }
        public ConfigurationManagerModule(DateTime ModuleDate, bool TimeLimited) : base(MODULENUMBER, ModuleDate, TimeLimited) { }
    }
}
