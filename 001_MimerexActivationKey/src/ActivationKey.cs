/*
 * Loads an activation string, either from the database or from a caller, and turns it into a set
 * of licensed modules keyed by module number. LoadKey first tries the current format in ParseKey.
 * That path splits the organization from the body at a backslash, Base32-decodes the body,
 * RC4-decrypts it with a key built from the organization, and checks the creation date, the
 * Fletcher-16 sum, the part count and the trailing bytes, while ParseBlocks builds one module per
 * block. If this throws ActivationKeyException, the string is read instead as a
 * semicolon-separated list of old-format keys. KeyLoaded gates every lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mimerex.ActivationKey.Modules;
using System.Data.SqlClient;
using Mimerex.Global;
using static Mimerex.ActivationKey.ActivationKeyOld;

namespace Mimerex.ActivationKey
{
    public class ActivationKey
    {
        /// <summary>
        /// True only after ParseKey or LoadOldKeys completes without throwing; GetModule and
        /// CheckModuleValidityEx refuse to report modules while it is false.
        /// </summary>
        private bool KeyLoaded;
        /// <summary>
        /// Creation date taken from the first two decrypted bytes of a current-format key;
        /// UnloadKey resets it to null.
        /// </summary>
        private DateTime? KeyCreated;
        public string Organization { get; private set; }
        /// <summary>
        /// Raw activation text; UnloadKey does not reset it, so it keeps the string even when
        /// parsing fails.
        /// </summary>
        public string Content { get { return _content; } private set { _content = value; } }
        /// <summary>
        /// Keyed by module number; AddModule replaces an existing entry, so the last block or old
        /// key with a given number wins.
        /// </summary>
        private SortedList<int, LicenseModule> Modules = new SortedList<int, LicenseModule>();
        private string _content = "";

        public ActivationKey()
        {
            this.UnloadKey();
            Content = "";
        }

        /// <summary>
        /// Resets everything a parse fills in except Content; each load calls it first so modules
        /// and organization of a previous key do not carry over.
        /// </summary>
        protected void UnloadKey()
        {
            Modules.Clear();
            Organization = "";
            KeyLoaded = false;
            KeyCreated = null;
        }

        public bool isKeyLoaded()
        {
            return KeyLoaded;            
        }

        public void LoadKey(SqlConnection con, SqlTransaction trans = null)
        {
            UnloadKey();
            string LicenseKey = null;
            using (var cmd = new SqlCommand("SELECT sDbActivation FROM tDb", con, trans))
            {
                // The scalar goes through Db.DBNullToNull before the string cast; Content falls
                // back to an empty string when the result is null.
                LicenseKey = (string)Db.DBNullToNull(cmd.ExecuteScalar());
                Content = LicenseKey ?? "";
            }

            // The string overload unloads again and returns without error for a null or empty key,
            // leaving KeyLoaded false.
            LoadKey(LicenseKey);
        } 

        /// <summary>
        /// Null or empty input leaves the object unloaded without throwing. Otherwise the current
        /// format is tried first, and only an ActivationKeyException from it triggers the
        /// old-format fallback, whose own failure reaches the caller as ActivationKeyException.
        /// </summary>
        public void LoadKey(string LicenseKey)
        {
            UnloadKey();

            if (LicenseKey == null || LicenseKey.Length <= 0)
                return;

            Content = LicenseKey;

            try
            {
                ParseKey(LicenseKey);
            }
            catch (ActivationKeyException)
            {
                LoadOldKeys(LicenseKey);
            }
        }

        /// <summary>
        /// Only the four help-desk and service-desk old types have an SD activation type;
        /// monitoring, asset and None throw, which LoadOldKeys turns into a failed load.
        /// </summary>
        private ServiceDeskLicense.SDActivationTypes getActivationTypes(ActivationKeyOld.LicenseType OldLicenseType)
        {
            switch (OldLicenseType)
            {
                case ActivationKeyOld.LicenseType.Helpdesk_Usr:
                    return ServiceDeskLicense.SDActivationTypes.HELPDESK_USER;
                case ActivationKeyOld.LicenseType.Helpdesk_Solvers:
                    return ServiceDeskLicense.SDActivationTypes.HELPDESK_SOLVER;
                case ActivationKeyOld.LicenseType.ServiceDesk_Usr:
                    return ServiceDeskLicense.SDActivationTypes.SERVICEDESK_USER;
                case ActivationKeyOld.LicenseType.ServiceDesk_Solvers:
                    return ServiceDeskLicense.SDActivationTypes.SERVICEDESK_SOLVER;
                default:
                    throw new ActivationKeyException();
            }
        }

        /// <summary>
        /// Each semicolon-separated entry is decoded by ActivationKeyOld and mapped by its Part. AM
        /// yields an AssetLicense, plus an SWLibLicense when a library date is present. SD yields a
        /// ServiceDeskLicense and MON a MonitoringLicense. Any exception from any entry aborts the
        /// loop and is rethrown as a bare ActivationKeyException, so KeyLoaded is set only when
        /// every entry succeeds.
        /// </summary>
        private void LoadOldKeys(string KeysList)
        {
            try
            {
                string[] Licenses = KeysList.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
               
                foreach (string LicenseKey in Licenses)
                {
                    var old = new ActivationKeyOld(LicenseKey);
                    bool isTest = false;
                    if (old.TimeLimited)
                    {
                        // Only time-limited old keys can be flagged as testing, and only through a
                        // marker phrase inside the company name.
                        isTest = old.Company.Contains(" - for testing purposes only");
                    }
                    LicenseModule module = null;
                    switch (old.Part)
                    {
                        case ActivationKeyOld.MimerexPart.AM:                            
                            module = new AssetLicense(old.ModuleDate, old.TimeLimited, old.Count);
                            module.Testing = isTest;
                            AddModule(module);
                            // MinValue means the old key had no 'L' suffix (see
                            // ActivationKeyOld.Load), so no library module is added.
                            if (old.SwLibUntil != DateTime.MinValue)
                            {
                                module = new SWLibLicense(old.SwLibUntil, true);
                                AddModule(module);
                            }
                            break;
                        case ActivationKeyOld.MimerexPart.SD:
                            module = new ServiceDeskLicense(old.ModuleDate, old.TimeLimited, getActivationTypes(old.Type), old.Count); 
                            module.Testing = isTest;
                            AddModule(module);
                            break;
                        case ActivationKeyOld.MimerexPart.MON:
                            module = new MonitoringLicense(old.ModuleDate, old.TimeLimited, old.Count);
                            module.Testing = isTest;
                            AddModule(module);
                            break;
                        default:
                            throw new ActivationKeyException();                        
                    }                    
                }
                KeyLoaded = true;
            }
            catch (Exception)
            {
                throw new ActivationKeyException();
            }
        }

        /// <summary>
        /// Duplicates are resolved by removing the old entry first, because SortedList.Add throws
        /// on an existing key.
        /// </summary>
        protected void AddModule(LicenseModule module)
        {
            if (Modules.ContainsKey(module.GetModuleNo()))
                Modules.Remove(module.GetModuleNo());
            Modules.Add(module.GetModuleNo(), module);
        }

        /// <summary>
        /// Decrypted layout: bytes 0-1 hold the creation date, bytes 2-3 the Fletcher-16 sum, byte
        /// 4 plus the high nibble of byte 5 the part count, then module blocks from index 7, and
        /// finally 1 to 5 check bytes. Example: "Acme\ABCDEFGH" gives Organization "Acme" and an
        /// 8-character body. That body decodes to only 5 bytes and is rejected by the length check.
        /// </summary>
        private void ParseKey(string Key)
        {
            // Ensure ActivationKey is not loaded
            UnloadKey();

            // Split organization and key body
            int SplitIndex = Key.IndexOf('\\');
            // A backslash at index 0 (empty organization) or as the last character (empty body)
            // rejects the key; a missing backslash gives -1 and is rejected too.
            if (SplitIndex <= 0 || SplitIndex >= Key.Length - 1)
                throw new ActivationKeyException();

            Organization = Key.Substring(0, SplitIndex);
            string LicenseKey = Key.Substring(SplitIndex + 1, Key.Length - SplitIndex - 1);

            // Decode base32 encoded content
            byte[] Data = Base32.Decode(LicenseKey);

            // RC4 Decode
            RC4 rc4 = new RC4(Organization + "MIMEREX license key");
            // The RC4 key includes the organization text, so a different name in front of the
            // backslash decrypts the body to different bytes, which then fail the checks below.
            Data = rc4.DecodeData(Data);

            // Hdr + 1 Part + Fletchr + Endr
            if (Data.Length < 12)
                throw new ActivationKeyException();

            // Parse Date
            KeyCreated = LicenseModule.ParseDate(Data, 0);
            // A creation date later than the current UTC time rejects the key.
            if (KeyCreated > DateTime.UtcNow) // Forged with time machine?
                throw new ActivationKeyException();

            // Check Fletcher sum
            UInt16 FletcherSum = (UInt16)((Data[2] << 8) | Data[3]);
            // The sum covers only bytes from index 7 to the end, i.e. the module blocks and
            // trailing check bytes, not the header.
            if (FletcherSum != Fletcher16.Compute(Data, 7))
                throw new ActivationKeyException();

            // Get number of sub-licenses
            int PartCount = (Data[4] << 4) | ((Data[5] >> 4) & 0x0F);
            // PartCount is 12 bits, byte 4 shifted left by 4 plus the high nibble of byte 5; bytes
            // 0x00 and 0x30 give 3. Zero parts is rejected.
            if (PartCount < 1)
                throw new ActivationKeyException();

            // Parse sub-licenses
            int EndSkip = ParseBlocks(Data, 7, PartCount);
            // ParseBlocks returns the bytes left after the last block. There must be 1 to 5 of
            // them, and each must equal the next value of rc4.NextPseudorandom().
            if (EndSkip < 1 || EndSkip > 5)
                throw new ActivationKeyException();            

            // Check End bytes
            for (int i = Data.Length - EndSkip; i < Data.Length; i++)
                if (Data[i] != rc4.NextPseudorandom())
                    throw new ActivationKeyException();

            // Security Check complete

            KeyLoaded = true;
        }

        /// <summary>
        /// Parses BlockCount blocks back to back, starting at StartIndex and moving by each block's
        /// declared length. It throws if fewer blocks fit and returns the leftover byte count.
        /// Example: 30 bytes from index 7 leave Remaining 23; an 8-byte asset block leaves 15, then
        /// a 5-byte basic block leaves 10.
        /// </summary>
        private int ParseBlocks(byte[] Data, int StartIndex, int BlockCount)
        {
            int PartCounter;
            int Remaining = Data.Length - StartIndex;
            // Remaining - 1 >= 5 requires at least six bytes: a 5-byte header plus at least one
            // byte after it.
            for (PartCounter = 0; Remaining - 1 >= 5 && PartCounter < BlockCount; PartCounter++)
            {
                LicenseModule Module = ParseLicenseModule(Data, Data.Length - Remaining);
                AddModule(Module);

                Remaining -= Module.GetBlockLength(); // shift along the buffer
            }

            if (PartCounter != BlockCount) // If there are not enough blocks for parsing
                throw new ActivationKeyException();

            return Remaining;
        }

        /// <summary>
        /// Reads the header once with a plain LicenseModule to learn the module number, picks the
        /// matching subclass, then parses again so the subclass can check its length and read extra
        /// fields. An unknown number keeps the header-only module, so it still lands in Modules
        /// under that number.
        /// </summary>
        private LicenseModule ParseLicenseModule(byte[] Data, int StartIndex)
        {
            LicenseModule Module = null;
            LicenseModule FakeModule = new LicenseModule();
            FakeModule.ParseBlock(Data, StartIndex);

            switch (FakeModule.GetModuleNo())
            {
                case AssetLicense.MODULENUMBER: Module = new AssetLicense(); break;
                case 165: Module = new SWLibLicense(); break;
                case 1443: Module = new ServiceDeskLicense(); break;
                case ServiceDeskCombinedLicense.MODULENUMBER: Module = new ServiceDeskCombinedLicense(); break;
                case 2877: Module = new MonitoringLicense(); break;
                case 2604: Module = new UsageMonitoringLicense(); break;
                case 2290: Module = new SDFeedbackModule(); break;
                case AttendanceModule.MODULENUMBER: Module = new AttendanceModule(); break;
                case 2862: Module = new SAMAssistantModule(); break;
                case OAModule.MODULENUMBER: Module = new OAModule(); break;
                case CallCentreModule.MODULENUMBER: Module = new CallCentreModule(); break;
                case ConfigurationManagerModule.MODULENUMBER: Module = new ConfigurationManagerModule(); break;
                case MobileInventoryModule.MODULENUMBER: Module = new MobileInventoryModule(); break;
                case EmployeeManagerModule.MODULENUMBER: Module = new EmployeeManagerModule(); break;
                case ISOReportingModule.MODULENUMBER: Module = new ISOReportingModule(); break;
                case DashboardModule.MODULENUMBER: Module = new DashboardModule(); break;
                case 2670: Module = new RequestFormsModule(); break;
                case 586: Module = new SCCMConnectorModule(); break;
                case AccountCreator.MODULENUMBER: Module = new AccountCreator(); break;
                case ElectronicHandoverForms.MODULENUMBER: Module = new ElectronicHandoverForms(); break;
                default: Module = FakeModule; break;
            }
              
            Module.ParseBlock(Data, StartIndex);
            return Module;
        }

        /// <summary>
        /// Throws ActivationKeyException with a distinct message for each failure: no key loaded,
        /// module number absent, or the module failing isValid.
        /// </summary>
        [Obsolete]
        public void CheckModuleValidityEx(int ModuleNumber)
        {
            if (!KeyLoaded)
                throw new ActivationKeyException("License key not found.");

            LicenseModule Module;
            if (Modules.TryGetValue(ModuleNumber, out Module))
            {
                if (!Module.isValid())
                    throw new ActivationKeyException("Invalid module activation.");
            }
            else
                throw new ActivationKeyException("Module not activated.");
        }

        /// <summary>
        /// Turns any exception from CheckModuleValidityEx into false.
        /// </summary>
        [Obsolete]
        public bool CheckModuleValidity(int ModuleNumber)
        {
            try { CheckModuleValidityEx(ModuleNumber); }
            catch (Exception) { return false; }

            return true;
        }

        /// <summary>
        /// Returns null both when no key is loaded and when the module number is absent, so a null
        /// result does not say which case applied.
        /// </summary>
        public LicenseModule GetModule(int ModuleNumber)
        {
            if (!KeyLoaded)
                return null;

            LicenseModule Module;
            if (Modules.TryGetValue(ModuleNumber, out Module))
                return Module;
            else
                return null;
        }

        /// <summary>
        /// One exception message covers both null cases of GetModule.
        /// </summary>
        public LicenseModule GetModuleEx(int ModuleNumber)
        {
            LicenseModule m = GetModule(ModuleNumber);
            if (m == null)
                throw new ActivationKeyException("License key not loaded or not licensed.");

            return m;
        }
    }
}
