/*
 * Reads the older activation format, one key per product part. Initialize runs three steps in
 * order. Parse splits "company/code", packs the 5-bit code characters into bytes, undoes two byte
 * transformations driven by Param and the company name, verifies a one-byte sum and yields a
 * readable Key. Load reads type, part, count and dates from that text. Check then sets ExtState.
 * Input comes from a string or from the database column chosen by part, and malformed text throws.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Mimerex.ActivationKey.Modules;

namespace Mimerex.ActivationKey
{
    public class ActivationKeyOld
    {
        public class ExpiredActivationKeyException : System.Exception
        {
            public DateTime ValidUntil;
            public ExpiredActivationKeyException(DateTime validUntil)
            {
                ValidUntil = validUntil;
            }
        }

        #region Old Enum

        public enum LicenseType
        {
            None = 0,
            Helpdesk_Usr = 1,
            Helpdesk_Solvers = 2,
            Monitoring_Usr = 3,
            Monitoring_PC = 4,
            Asset = 5,
            ServiceDesk_Usr = 6,
            ServiceDesk_Solvers = 7
        }

        public enum LicenseState
        {
            Invalid = 0,
            Valid = 1
        }

        public enum ExtLicState
        {
            Normal = 0,
            Expired = 1,
            Old = 2,
            Over = 3,
            Trial = 4
        }

        public enum MimerexPart 
        {
            Unknown = 0,
            AM = 1,
            SD = 2,
            MON = 3,
            Admin = 4,
            WebApp = 5,
        }

        #endregion

        public LicenseType Type { get; private set; }
        public LicenseState State { get; private set; }
        public ExtLicState ExtState { get; private set; }
        public MimerexPart Part { get; private set; }
        public int Count { get; private set; }
        public string Company { get; private set; }
        public DateTime Purchased { get; private set; }
        public DateTime ValidUntil { get; private set; }
        public DateTime SwLibUntil { get; private set; }
        public string Messages { get; private set; }
        public string Key { get; private set; }
        public string Content { get; private set; }
        public bool TimeLimited { get; private set; }

        /// <summary>
        /// Module date used when this key becomes a module: the expiry for time-limited keys, the
        /// purchase date otherwise; Load fills only the matching one.
        /// </summary>
        public DateTime ModuleDate
        {
            get
            {
                if (TimeLimited)
                    return ValidUntil;
                else
                    return Purchased;
            }
        }

        private const int MinKeyLength = 5;
        /// <summary>
        /// Sizes the decode buffer at 17 bytes; with 5 bits per character, codes of up to 26
        /// characters fit, and longer ones overrun inside Parse's try block and are reported as a
        /// bad key.
        /// </summary>
        private const int MaxKeyLength = 16;
        private const int MinCompanyLength = 6;        
        /// <summary>
        /// Param is the first value subtracted in the chaining step, is added to every company
        /// byte, and sets the pass count of the company step to Param * 2 = 20.
        /// </summary>
        private const int Param = 10;

        public ActivationKeyOld()
        {

        }

        public ActivationKeyOld(string activationKey) //obecna verze
        {
            this.Initialize(activationKey);
        }

        /// <summary>
        /// Načte klíče z databáze a nastaví všechny vlastnosti objetu podle activationKey.
        /// </summary>
        public ActivationKeyOld(SqlConnection con, SqlTransaction tran, MimerexPart part)
        {
            string AKstr = null;

            using (var cmd = new SqlCommand("", con, tran))
            {

                // Each part reads its own column; other parts throw ArgumentException, and a NULL
                // value reaches Initialize, where Parse rejects it.
                switch (part)
                {
                    case MimerexPart.AM: cmd.CommandText = "select txtActivation from tblVersion"; break;
                    case MimerexPart.MON: cmd.CommandText = "select sDbMonActivation from tDb"; break;
                    case MimerexPart.SD: cmd.CommandText = "select sDbActivation from tDb"; break; 
                    default: throw new System.ArgumentException("part");
                }

                AKstr = (string)Mimerex.Global.Db.DBNullToNull(cmd.ExecuteScalar());                
            }
            this.Initialize(AKstr);
        }     


        /// <summary>
        /// Order matters: Load reads the Key text that Parse produced, and Check reads the dates
        /// Load set.
        /// </summary>
        protected void Initialize(string activationKey)   
        {
            this.Content = activationKey;
            this.Parse(activationKey);
            this.Load();
            this.Check();
        }

        /// <summary>
        /// Zkontroluje platnost data aktivačního klíče.
        /// </summary>
        private void Check()
        {
            // An expiry date in the past marks the key Expired and returns immediately.
            if ((this.ValidUntil != DateTime.MinValue) && (this.ValidUntil < DateTime.Now))
            {
                this.ExtState = ExtLicState.Expired;
                return;     // nemá cenu kontroloat dále
            }

            //Aktuální verze (z assembly) z SwLibu byla zkompilována více než rok před daným aktivačním klíčem?
            DateTime latestDate = Mimerex.ActivationKey.Modules.LicenseModule.GetCompileDateByLinkerTimestamp().AddYears(-1);
            if ((this.Purchased != DateTime.MinValue) && (this.Purchased < latestDate))
            {
                this.ExtState = ExtLicState.Old;
            }

            this.ExtState = ExtLicState.Normal;
        }

        /// <summary>
        /// Key text is a prefix, a decimal count, '-' for time-limited or '/' for permanent, four
        /// digits MMYY, and optionally 'L' plus another MMYY. Example: "SDU25-MMYY" gives
        /// ServiceDesk_Usr, part SD, Count 25, TimeLimited true and ValidUntil on day 1 of month MM
        /// in year 2000+YY.
        /// </summary>
        private void Load()
        {
            int start;
            // Prefixes are tried in this order; start is the prefix length, and help-desk prefixes
            // are accepted in two letter cases.
            if (Key.StartsWith("HdU") || Key.StartsWith("HDU"))
            {
                Type = LicenseType.Helpdesk_Usr;
                Part = MimerexPart.SD;
                start = 3;
            }
            else if (Key.StartsWith("HdS") || Key.StartsWith("HDS"))
            {
                Type = LicenseType.Helpdesk_Solvers;
                Part = MimerexPart.SD;
                start = 3;
            }
            else if (Key.StartsWith("MonU"))
            {
                Type = LicenseType.Monitoring_Usr;
                Part = MimerexPart.MON;
                start = 4;
            }
            else if (Key.StartsWith("MonC"))
            {
                Type = LicenseType.Monitoring_PC;
                Part = MimerexPart.MON;
                start = 4;
            }
            else if (Key.StartsWith("Ent"))
            {
                Type = LicenseType.Asset;
                Part = MimerexPart.AM;
                start = 3;
            }
            else if (Key.StartsWith("SDU"))
            {
                Type = LicenseType.ServiceDesk_Usr;
                Part = MimerexPart.SD;
                start = 3;
            }
            else if (Key.StartsWith("SDS"))
            {
                Type = LicenseType.ServiceDesk_Solvers;
                Part = MimerexPart.SD;
                start = 3;
            }
            else
                throw new ArgumentException("Key");

            string Str = Key.Substring(start);

            int i;
            // Takes the digit run after the prefix; an empty run makes int.Parse throw, and text
            // ending right after the digits makes Str[i] throw.
            for (i = 0; i < Str.Length && Char.IsDigit(Str[i]); i++) { }
            Count = int.Parse(Str.Substring(0, i));

            if (Str[i] == '-')
                TimeLimited = true;
            else if (Str[i] == '/')
                TimeLimited = false;
            else
                throw new ArgumentException("Key");

            i++;

            int val;
            // Requires four numeric characters after the separator, split into month (first two)
            // and year (last two); fewer than four make Substring throw, and a month outside 1-12
            // makes DateTime throw.
            if (!int.TryParse(Str.Substring(i, 4), out val))
                throw new ArgumentException("Key");

            if (TimeLimited)
                ValidUntil = new DateTime(2000 + int.Parse(Str.Substring(i + 2, 2)), int.Parse(Str.Substring(i, 2)), 1);
            else
                Purchased = new DateTime(2000 + int.Parse(Str.Substring(i + 2, 2)), int.Parse(Str.Substring(i, 2)), 1);

            i += 4;

            // Only 'L' may follow the date; the two digits after it are the month and the next two
            // the year of SwLibUntil.
            if (i < Str.Length)
            {
                if (Str[i] == 'L')
                {
                    SwLibUntil = new DateTime(2000 + int.Parse(Str.Substring(i + 3, 2)), int.Parse(Str.Substring(i + 1, 2)), 1);
                }
                else
                    throw new ArgumentException("Key");
            }

            State = LicenseState.Valid;
        }

        /// <summary>
        /// Parsuje a dekóduje aktivační klíč podle algoritmu, kterým byl zakódován.
        /// </summary>
        /// <param name="activationKey">aktivační klíč ve tvaru string</param>
        private void Parse(string activationKey)   
        {
            // Resets type, state and dates first, so a Parse that throws leaves no dates from a
            // previous key.
            if (string.IsNullOrEmpty(activationKey))
                throw new ArgumentException("activationKey");

            Type = LicenseType.None;
            State = LicenseState.Invalid;
            Purchased = DateTime.MinValue;
            SwLibUntil = DateTime.MinValue;
            ValidUntil = DateTime.MinValue;

            // Company is the text before the first '/', the code the text after it; any later
            // slash-separated parts are ignored.
            string[] Params = activationKey.Split(new char[] { '/' });

            Company = Params[0];
            string EncodedKey = Params[1];
            try
            {
                //
                // Kontrola délky názvu firmy
                //
                if (Company.Length < MinCompanyLength)
                    throw new ArgumentException("activationKey");

                //
                // Kontrola délky klíče
                //
                if (EncodedKey.Length < MinKeyLength)
                    throw new ArgumentException("activationKey");

                // Vypočítám  DesKat   
                byte value;
                byte[] desKat = new byte[MaxKeyLength + 1];
                for (int i = 0; i < EncodedKey.Length; i++)
                {
                    // ToUpper accepts lowercase; letters after 'V' fall outside 0x0A-0x1F and
                    // throw.
                    char c = Char.ToUpper(EncodedKey[i]);
                    if (Char.IsDigit(c))
                        value = (byte)(c - '0');
                    else
                    {
                        value = (byte)(c - 'A' + (char)0x0A);
                        if (value < (char)0x0A || value >= (char)0x20)  // pouze A-V
                            throw new Exception();
                    }
                    // Each 5-bit value is placed at bit offset i*5 and may straddle two bytes; for
                    // i = 3, DesInd 15 puts bit 0 into bit 7 of byte 1 and the other four bits
                    // into byte 2.
                    int DesInd = i * 5;
                    int shift = DesInd % 8;
                    int Ind = DesInd / 8;

                    int val = (value << shift);

                    desKat[Ind] |= (byte)(val & 0xff);
                    desKat[Ind + 1] |= (byte)((val >> 8) & 0xff);
                }
                // Od každého desKatu odečtu předchozí (od prvního param)
                int iterace = (EncodedKey.Length * 5 / 8);
                byte tmp;
                byte param = Param;
                // iterace counts whole decoded bytes, e.g. 16 characters × 5 / 8 = 10. Each byte
                // has the original value of the byte before it subtracted, the first one Param;
                // tmp holds that original value before it changes.
                for (int i = 0; i < iterace; i++)
                {
                    tmp = desKat[i];
                    desKat[i] -= param;
                    param = tmp;
                }
                // 'RozOkenkuji' DesKaty
                byte count = 0;
                int len = Company.Length;
                // Twenty passes each subtract one company byte (code page 1250) plus Param from
                // every decoded byte; count keeps cycling through the company name across passes,
                // not restarting per pass.
                for (int y = 0; y < (Param * 2); y++)
                {
                    for (int i = 0; i < iterace; i++)
                    {
                        desKat[i] -= (byte)((ASCIIEncoding.GetEncoding(1250).GetBytes(Company))[count] + Param);
                        if ((++count) >= len)
                            count = 0;
                    }
                }
                //
                // Spočítám verify string
                //
                byte suma = 0;
                int j;
                // The last decoded byte must equal the byte-wrapping sum of the ones before it;
                // with 10 bytes, bytes 0 through 8 summed mod 256 must equal byte 9.
                for (j = 0; j < iterace - 1; j++)
                    suma += desKat[j];
                if (suma != desKat[j])
                {
                    //Activation key control failed
                    throw new ArgumentException("activationKey");
                }
                //
                // Vytvořím string
                //
                StringBuilder sb = new StringBuilder();
                // Every byte except the check byte becomes one character of Key.
                for (j = 0; j < iterace - 1; j++)
                    sb.Append((char)desKat[j]);
                Key = sb.ToString();
            }
            catch
            {
                // Any failure inside, including the length checks, becomes a plain Exception with
                // a fixed message, so the original exception type is lost.
                throw new Exception("Aktivační klíč je chybný.");
            }
        }              
    }
}
