using System;

namespace Mimerex.ActivationKey.Modules
{
    /// <summary>
    /// Represents combined Service Desk license module and keeps count of Service Desk users
    /// </summary>
    public class ServiceDeskCombinedLicense : LicenseModule
    {
        public const int MODULENUMBER = 428;
        private const int MODULELENGTH = 8;
        private int UserCount;

        public ServiceDeskCombinedLicense()
        { }

        public ServiceDeskCombinedLicense(DateTime ModuleDate, bool TimeLimited, int UserCount)
            : base(MODULENUMBER, MODULELENGTH, ModuleDate, TimeLimited)
        {
            this.UserCount = UserCount;
        }

        /// <summary>
        /// Returns maximum count of Service Desk users allowed by license
        /// </summary>
        /// <returns>Maximum count of Service Desk users</returns>
        public int GetUserCount()
        {
            return UserCount;
        }

        public override void ParseBlock(byte[] Data, int StartIndex)
        {
            if (Data.Length - StartIndex < MODULELENGTH)
                throw new ActivationKeyException();

            base.ParseBlock(Data, StartIndex);

            if (GetModuleNo() != MODULENUMBER || GetBlockLength() != MODULELENGTH)
                throw new ActivationKeyException();

            UserCount = (Data[StartIndex + 5] << 16) | (Data[StartIndex + 5 + 1] << 8) | (Data[StartIndex + 5 + 2]);
        }
    }
}
