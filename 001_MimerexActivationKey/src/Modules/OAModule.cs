/*
 * BasicModule subclass that only supplies MODULENUMBER for construction and type selection.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    public class OAModule : BasicModule
    {
        public const int MODULENUMBER = 3850;
        public OAModule() : base() { }
        public OAModule(DateTime ModuleDate, bool TimeLimited) : base(MODULENUMBER, ModuleDate, TimeLimited) { }
    }
}
