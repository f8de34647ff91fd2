/*
 * Base class for one licensed module: number, block length, date, time-limit flag and testing
 * flag, set either by constructor or by reading a 5-byte header in ParseBlock. ParseLicenseModule
 * uses the plain class to peek at a header before choosing a subclass, whose ParseBlock override
 * reads further fields. isValid compares the module date with the clock and, for permanent
 * licenses, with the date from GetCompileDateByLinkerTimestamp.
 */
using System;
using System.IO;
using System.Reflection;

namespace Mimerex.ActivationKey.Modules
{
    public class LicenseModule
    {
        protected const int HEADERLENGTH = 5;

        private int ModuleNo;
        private int BlockLength;

        private DateTime ModuleDate;
        private bool TimeLimited;

        protected bool TestingLicense = false;

        public LicenseModule()
        {
        }

        public LicenseModule(int ModuleNo, int BlockLength, DateTime ModuleDate, bool TimeLimited)
        {
            // Constructor limits: ModuleNo 0-4095 (12 bits), BlockLength 0-2047.
            if (ModuleNo < 0 || ModuleNo >= 0b1_0000_0000_0000) // Dvanáct bitů => 4096 celkem
                throw new ArgumentOutOfRangeException("ModuleNo");

            this.ModuleNo = ModuleNo;

            if (BlockLength < 0 || BlockLength >= 0b1000_0000_0000)
                throw new ArgumentOutOfRangeException("BlockLength");

            this.BlockLength = BlockLength;
            this.ModuleDate = ModuleDate;
            this.TimeLimited = TimeLimited;
        }

        public DateTime? GetExpirationDate() => TimeLimited ? (DateTime?)ModuleDate : null;

        public int GetModuleNo() { return ModuleNo; }
        public int GetBlockLength() { return BlockLength; }
        public DateTime GetModuleDate() { return ModuleDate; }
        public bool GetTimeLimited() { return TimeLimited; }

        public bool Testing { get { return TestingLicense; } set { TestingLicense = value; } }

        public static DateTime ParseDate(byte[] Data, int StartIndex)
        {
            if (Data.Length - StartIndex < 2)
                throw new ActivationKeyException();
            // D = DddddMMMMYYYYYYY
            int ValueDay, ValueMonth, ValueYear;
            // Big-endian 16-bit value: top 5 bits are day-1, the next 4 the month, the low 7 years
            // after 2010; 0x0A8E gives day 2, month 5 and 2010 + 14. A month field of 0 or above
            // 12, or a day beyond the month, throws ActivationKeyException.
            UInt16 Value = (UInt16)(Data[StartIndex + 0] << 8 | Data[StartIndex + 1] << 0);

            ValueDay = ((Value >> 11) & 0b1_1111) + 1;
            ValueMonth = (Value >> 7) & 0b1111;
            ValueYear = (Value & 0b111_1111) + 2010;

            try
            {
                return new DateTime(ValueYear, ValueMonth, ValueDay);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new ActivationKeyException();
            }
        }

        public virtual void ParseBlock(byte[] Data, int StartIndex)
        {
            if (Data.Length - StartIndex < HEADERLENGTH)
                throw new ActivationKeyException();

            // Header: a 12-bit number from byte 0 and the high nibble of byte 1, and bit 3 of byte
            // 1 as the testing flag. The 10-bit length comes from bits 0-2 of byte 1 and the top 7
            // bits of byte 2, a clear bit 0 of byte 2 means time-limited, and the date is in bytes
            // 3-4. Example: 0x4E 0x50 0x10 gives number 1253, not testing, length 8, time-limited.
            ModuleNo = (Data[StartIndex] << 4) & 0b1111_1111_0000 | (Data[StartIndex + 1] >> 4) & 0b0000_0000_1111;
            TestingLicense = ((Data[StartIndex + 1] & 0b1000) != 0);
            BlockLength = (Data[StartIndex + 1] << 7) & 0b0_0011_1000_0000 | (Data[StartIndex + 2] >> 1) & 0b0_0000_0111_1111;
            TimeLimited = (Data[StartIndex + 2] & 0b1) == 0;
            ModuleDate = ParseDate(Data, StartIndex + 3);

            // The declared length, header included, must fit in the bytes remaining from
            // StartIndex.
            if (Data.Length - StartIndex < BlockLength)
                throw new ActivationKeyException();
        }

        /// <summary>
        /// Time-limited modules are valid until local time passes their date; permanent ones fail
        /// if dated after the current UTC time or more than a year before the build date.
        /// </summary>
        public virtual bool isValid()
        {
            if (TimeLimited)
            {
                if (DateTime.Now > this.GetModuleDate())
                    return false;
            }
            else // Permanent license
            {
                // Expirační podmínku lze obejít vrácením času.
                if (DateTime.UtcNow < GetModuleDate()) 
                    return false;

                // Aktuální verze (z assembly) z SwLibu byla zkompilována více než rok před daným aktivačním klíčem?
                DateTime latestDate = GetCompileDateByLinkerTimestamp().AddYears(-1);

                if (GetModuleDate() < latestDate)
                    return false;
            }
            return true;
        }

        public void CheckValid()
        {
            if (!isValid())
                throw new ActivationKeyException("License is not valid.");
        }

        /// <summary>
        /// Converts an int to enum T, rejecting undefined values with ActivationKeyException.
        /// </summary>
        protected T ParseEnum<T>(int value)
        {
            Type enumType = typeof(T);
            if (!Enum.IsDefined(enumType, value))
                throw new ActivationKeyException();

            return (T)Enum.ToObject(enumType, value);
        }


        /// <summary>
        /// Vrátí datum sestavení volající assembly podle časového razítka linkeru.
        /// </summary>
        public static DateTime GetCompileDateByLinkerTimestamp()
        {
            // Reads the first 2048 bytes of the calling assembly's file. The 32-bit value at
            // offset 60 locates the PE header, and 8 bytes past it is the linker timestamp in
            // seconds since 1970, which is then shifted by the whole hours of the local UTC
            // offset.
            string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
            const int PeHeaderOffset = 60;
            const int LinkerTimestampOffset = 8;
            byte[] b = new byte[2048];
            Stream s = null;

            try
            {
                s = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }

            int i = BitConverter.ToInt32(b, PeHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(b, i + LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            return dt;
        }
    }
}
