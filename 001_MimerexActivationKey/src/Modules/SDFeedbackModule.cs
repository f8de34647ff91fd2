/*
 * Declares a BasicModule subclass carrying only module number 2290, passed to the base constructor
 * with the date and time-limit flag.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    /// <summary>
    /// Represents Service Desk Feedback module
    /// </summary>
    public class SDFeedbackModule : BasicModule
    {
        public const int MODULENUMBER = 2290;

        public SDFeedbackModule() { }

        public SDFeedbackModule(DateTime ModuleDate, bool TimeLimited)
            : base(MODULENUMBER, ModuleDate, TimeLimited)
        { }

    }
}
