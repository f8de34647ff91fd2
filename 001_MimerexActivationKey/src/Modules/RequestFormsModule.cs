/*
 * Declares a BasicModule subclass whose only content is module number 2670, passed to the base
 * constructor with the date and time-limit flag.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    /// <summary>
    /// Represents Request Forms license module
    /// </summary>
    public class RequestFormsModule : BasicModule
    {
        public const int MODULENUMBER = 2670;
        public RequestFormsModule()
        { }

        public RequestFormsModule(DateTime ModuleDate, bool TimeLimited)
            : base(MODULENUMBER, ModuleDate, TimeLimited)
        { }
    }
}
