/*
 * Declares a BasicModule subclass carrying only module number 165, passed to the base constructor
 * with the date and time-limit flag.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    /// <summary>
    /// Represents SWLib license module
    /// </summary>
    public class SWLibLicense : BasicModule
    {
        public const int MODULENUMBER = 165;

        public SWLibLicense()
        { }

        public SWLibLicense(DateTime ModuleDate, bool TimeLimited)
            : base(MODULENUMBER, ModuleDate, TimeLimited)
        { }
    }
}
