/*
 * Declares a BasicModule subclass whose only content is module number 2862, passed to the base
 * constructor with the date and time-limit flag.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    /// <summary>
    /// Represents SAM Assistant license module
    /// </summary>
    public class SAMAssistantModule : BasicModule
    {
        public const int MODULENUMBER = 2862;

        public SAMAssistantModule() { }

        public SAMAssistantModule(DateTime ModuleDate, bool TimeLimited)
            : base(MODULENUMBER, ModuleDate, TimeLimited)
        { }

    }
}
