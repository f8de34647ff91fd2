/*
 * Holds the Monitoring license module, a LicenseModule whose block carries a count of licensed
 * computers. The count is either set through the constructor or read from key bytes by ParseBlock.
 * isExceeded asks SQL Server whether a given computer falls inside the licensed set, combining
 * this module's count with a second count supplied by the caller. isValid defers entirely to the
 * base class.
 */
using System;
using System.Data.SqlClient; 

namespace Mimerex.ActivationKey.Modules
{
    /// <summary>
    /// Represents Monitoring license module and keeps count of licensed monitored objects
    /// </summary>
    public class MonitoringLicense : LicenseModule
    {
        public const int MODULENUMBER = 2877;
        private const int MODULELENGTH = 8;
        /// <summary>
        /// Licensed number of monitored computers. From ParseBlock it ranges 0 to 2,097,151 (21
        /// bits); the constructor stores any int as given.
        /// </summary>
        private int ComputerCount;

        public MonitoringLicense()
        { }

        public MonitoringLicense(DateTime ModuleDate, bool TimeLimited, int ComputerCount)
            : base(MODULENUMBER, MODULELENGTH, ModuleDate, TimeLimited)
        {
            this.ComputerCount = ComputerCount;
        }

        /// <summary>
        /// Returns maximum count of monitored objects allowed by license
        /// </summary>
        /// <returns>Maximum count of monitored objects</returns>
        public int GetObjectCount()
        {
            return ComputerCount;
        }

        public override bool isValid()
        {
            return base.isValid();
        }

        /// <summary>
        /// Returns false when compId is among the computers the query admits and true otherwise.
        /// The query skips computers with dComputerRemoved set. It takes up to ComputerCount
        /// computers whose kind-143 property has the behavior-1 value or no value (Priorita 1). The
        /// remaining slots, up to countUsaPC + ComputerCount, go to behavior-2 computers (Priorita
        /// 2). Example: ComputerCount 3 and countUsaPC 2 give five slots, and a fourth priority-1
        /// computer by id is cut by the inner TOP.
        /// </summary>
        public bool isExceeded(SqlConnection con, int compId, int countUsaPC)
        {
            const string TOTALSQL =
                    @"SELECT COUNT(*) MON
                FROM (
	                SELECT TOP (@ComputerCountUSA + @ComputerCountMON) iComputerId, Priorita
	                FROM (
		                SELECT TOP (@ComputerCountMON) C.iComputerId, 1 AS Priorita
		                FROM tComputer C
		                LEFT JOIN (SELECT * FROM vComputer WHERE bolScrapped = 0 AND bolHidden = 0) N ON LOWER(C.sComputer) = LOWER(N.txtComputerName)
		                LEFT JOIN (SELECT PP.lintNodeId, PP.txtValue FROM tblProperty PP 
				                WHERE PP.lintKindId = (SELECT intKindId FROM tblKind WHERE intKindCode = 143)) P
			                ON P.lintNodeId = N.intNodeId
		                WHERE C.dComputerRemoved IS NULL
			                AND (P.txtValue = (SELECT txtValue FROM tblKindValue KV WHERE KV.lintKindId = (SELECT intKindId FROM tblKind WHERE intKindCode = 143) AND KV.KindValueBehaviorId = 1)
					                OR P.txtValue IS NULL)
		                GROUP BY iComputerId
		                ORDER BY iComputerId

		                UNION
	
		                SELECT TOP (@ComputerCountUSA + @ComputerCountMON) C.iComputerId, 2 AS Priorita
		                FROM tComputer C
		                LEFT JOIN (SELECT * FROM vComputer WHERE bolScrapped = 0 AND bolHidden = 0) N ON LOWER(C.sComputer) = LOWER(N.txtComputerName)
		                LEFT JOIN (SELECT PP.lintNodeId, PP.txtValue FROM tblProperty PP 
				                WHERE PP.lintKindId = (SELECT intKindId FROM tblKind WHERE intKindCode = 143)) P
			                ON P.lintNodeId = N.intNodeId
		                WHERE C.dComputerRemoved IS NULL
			                AND (P.txtValue = (SELECT txtValue FROM tblKindValue KV WHERE KV.lintKindId = (SELECT intKindId FROM tblKind WHERE intKindCode = 143) AND KV.KindValueBehaviorId = 2))
		                GROUP BY iComputerId
		                ORDER BY iComputerId
	                ) MONF
	                ORDER BY Priorita
                ) MON 
                WHERE iComputerId = @CompId";

            using (var cmd = new SqlCommand(TOTALSQL, con))
            {
                cmd.Parameters.Add("@CompId", System.Data.SqlDbType.Int).Value = compId;
                cmd.Parameters.Add("@ComputerCountUSA", System.Data.SqlDbType.Int).Value = countUsaPC;
                cmd.Parameters.Add("@ComputerCountMON", System.Data.SqlDbType.Int).Value = this.ComputerCount;
                // Any count of 1 or more means compId is in the admitted list.
                var exceeded = (int)cmd.ExecuteScalar();
                if (exceeded >= 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        public override void ParseBlock(byte[] Data, int StartIndex)
        {
            // The block needs MODULELENGTH (8) bytes from StartIndex, which keeps the reads at
            // offsets 5 to 7 inside the array.
            if (Data.Length - StartIndex < MODULELENGTH)
                throw new ActivationKeyException();

            // The base parse must run first so GetModuleNo and GetBlockLength report this block's
            // header.
            base.ParseBlock(Data, StartIndex);

            if (GetModuleNo() != MODULENUMBER || GetBlockLength() != MODULELENGTH)
                throw new ActivationKeyException();

            // The count is 21 bits, big-endian: the low 5 bits of byte 5, then bytes 6 and 7.
            // Example: bytes 0x21, 0x02, 0x03 give (0x01<<16)|(0x02<<8)|0x03 = 66051, and the top
            // three bits of byte 5 are dropped.
            ComputerCount = ((Data[StartIndex + 5] & (0x1F)) << 16) | (Data[StartIndex + 5 + 1] << 8) | (Data[StartIndex + 5 + 2]);
        }
    }
}
