using System;

namespace Mimerex.ActivationKey.Modules
{
    /// <summary>
    /// Represents Service Desk license module and keeps count of Service Desk users
    /// </summary>
    public class ServiceDeskLicense : LicenseModule
    {
        public const int MODULENUMBER = 1443;
        private const int MODULELENGTH = 8;
        private int ObjectCount;

        /// <summary>
        /// Type of SD license
        /// </summary>
        public enum SDActivationTypes
        {
            /// <summary>
            /// Helpdesk Attendant
            /// </summary>
            HELPDESK_USER,
            /// <summary>
            /// Helpdesk Solver
            /// </summary>
            HELPDESK_SOLVER,
            /// <summary>
            /// Service Desk attendant
            /// </summary>
            SERVICEDESK_USER,
            /// <summary>
            /// Service Desk solver
            /// </summary>
            SERVICEDESK_SOLVER
        };

        private SDActivationTypes ActivationType;

        public ServiceDeskLicense()
        { }

        public ServiceDeskLicense(DateTime ModuleDate, bool TimeLimited, SDActivationTypes ActivationType, int ObjectCount)
            : base(MODULENUMBER, MODULELENGTH, ModuleDate, TimeLimited)
        {
            // The count must fit the 20 bits that ParseBlock reads back, so 1048576 (2^20) and
            // above are rejected.
            if (ObjectCount < 0 || ObjectCount >= 1048576)
                throw new System.ArgumentOutOfRangeException("ObjectCount");

            this.ObjectCount = ObjectCount;
            this.ActivationType = ActivationType;
        }

        /// <summary>
        /// Returns maximum count of Service Desk users allowed by license
        /// </summary>
        /// <returns>Maximum count of Service Desk users</returns>
        public int GetObjectCount()
        {
            return ObjectCount;
        }

        /// <summary>
        /// Gets type of SD license
        /// </summary>
        /// <returns>Type of SD license</returns>
        public ServiceDeskLicense.SDActivationTypes GetActivationType()
        {
            return ActivationType;
        }

        public override bool isValid()
        {
            return base.isValid();
        }

        public override void ParseBlock(byte[] Data, int StartIndex)
        {
            // Checked before the base parse so nothing reads past the array. A block needs eight
            // bytes from StartIndex.
            if (Data.Length - StartIndex < MODULELENGTH)
                throw new ActivationKeyException();

            base.ParseBlock(Data, StartIndex);

            // Rejects a block belonging to another module or with another length, even though its
            // bytes parsed.
            if (GetModuleNo() != MODULENUMBER || GetBlockLength() != MODULELENGTH)
                throw new ActivationKeyException();

            // The high nibble of byte 5 holds the activation type, so at most 16 type values fit.
            ActivationType = ParseEnum<SDActivationTypes>((Data[StartIndex + 5] >> 4) & 0x0f);

            // The low nibble of byte 5, then bytes 6 and 7, give a 20-bit count. Example: 0x31,
            // 0x00, 0x0A gives type value 3 and count 65546.
            ObjectCount = ((Data[StartIndex + 5] & (0x0f)) << 16) | (Data[StartIndex + 5 + 1] << 8) | (Data[StartIndex + 5 + 2]);
        }
    }
}
