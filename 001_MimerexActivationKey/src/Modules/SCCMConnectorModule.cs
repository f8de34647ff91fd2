/*
 * Declares a BasicModule subclass whose only content is module number 586, passed to the base
 * constructor with the date and time-limit flag.
 */
using System;

namespace Mimerex.ActivationKey.Modules
{
    /// <summary>
    /// Represents SCCM Connector license module
    /// </summary>
    public class SCCMConnectorModule : BasicModule
    {
        public const int MODULENUMBER = 586;

        public SCCMConnectorModule() { }

        public SCCMConnectorModule(DateTime ModuleDate, bool TimeLimited)
            : base(MODULENUMBER, ModuleDate, TimeLimited)
        { }

    }
}
