using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>
    /// The trial and the product key. LicenseData lives in the licence file (CoreConfig.LicenseFileName) under
    /// %ProgramData%\Melvalix\MySoftware with a checksum. A trial runs 30 days from its first start; a broken
    /// checksum, another machine's file or a clock set back before LastRun ends it. Keys are checked by the
    /// licence server (appSettings "LicenseServerUrl"); none is made here.
    /// </summary>
    public static class LicenseManager
    {
        private const int TrialLength = 30;
        private static readonly byte[] ChecksumKey = Encoding.UTF8.GetBytes("Melvalix.Core/LicenseData/2f6c1e94");
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>The clock; tests set it.</summary>
        internal static Func<DateTimeOffset> Now = () => DateTimeOffset.Now;

        /// <summary>The licence server's address: appSettings "LicenseServerUrl" (e.g. http://localhost:18090/); tests set it.</summary>
        internal static Func<string> ServerUrl = () => ConfigurationManager.AppSettings["LicenseServerUrl"];

        internal static string FilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"Melvalix\MySoftware", CoreConfig.LicenseFileName);

        /// <summary>
        /// The startup check. True when the program may go on: the trial runs or a key is paid. When the trial
        /// is over and nothing is paid, asks for a key and goes on only if the licence server accepts it.
        /// </summary>
        public static bool CheckAtStartup()
        {
            try
            {
                int daysLeft;
                LicenseData d = Check(out daysLeft);
                if (d.IsPaid || daysLeft > 0) return true;
                MessageBox.Show(string.Format(CoreConfig.T("The trial period of {0} has ended. Please enter your product key to continue."),
                    CoreConfig.ProductName), CoreConfig.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return Activate(d);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                MessageBox.Show(string.Format(CoreConfig.T("The license file cannot be written.\n\n{0}"), ex.Message),
                    CoreConfig.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>Asks for a key and sends it to the licence server; a refused key leaves the licence as it was.</summary>
        public static bool ActivateManually()
        {
            try
            {
                int daysLeft;
                return Activate(Check(out daysLeft));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                MessageBox.Show(string.Format(CoreConfig.T("The license file cannot be written.\n\n{0}"), ex.Message),
                    CoreConfig.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>The tier the licence opens: the paid Tier, "Pro" while the trial runs, null when none. Writes nothing.</summary>
        internal static string OpenTier()
        {
            DateTimeOffset now = Now();
            LicenseData d = Load(now);
            if (d.IsPaid) return d.Tier;
            return DaysLeft(d, now) > 0 ? "Pro" : null;
        }

        /// <summary>Loads the record, moves LastRun forward, saves it and reports the days left to the host.</summary>
        private static LicenseData Check(out int daysLeft)
        {
            DateTimeOffset now = Now();
            LicenseData d = Load(now);
            if (now > d.LastRun) d.LastRun = now;
            Save(d);
            daysLeft = DaysLeft(d, now);
            CoreConfig.SetTrialDaysRemaining(daysLeft);
            return d;
        }

        private static bool Activate(LicenseData d)
        {
            string key = (CoreConfig.PromptForProductKey() ?? "").Trim();
            if (key == "") return false;
            string tier, message;
            if (!AskServer(key, out tier, out message))
            {
                MessageBox.Show(CoreConfig.T("The product key was not accepted.") + (message != "" ? "\n\n" + message : ""),
                    CoreConfig.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            d.IsPaid = true;
            d.ProductKey = key;
            d.Tier = LicenseTier.Rank(tier) >= 0 ? LicenseTier.Order[LicenseTier.Rank(tier)] : "Starter";
            d.LastOnlineCheck = Now();
            Save(d);
            CoreConfig.SetTrialDaysRemaining(0);
            MessageBox.Show(string.Format(CoreConfig.T("Thank you. {0} is activated ({1})."), CoreConfig.ProductName,
                CoreConfig.T(d.Tier)), CoreConfig.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        /// <summary>The stored record; a new trial when there is none; an ended trial when it cannot be trusted.</summary>
        private static LicenseData Load(DateTimeOffset now)
        {
            if (!File.Exists(FilePath))
                return new LicenseData { MachineGuid = MachineId(), TrialStart = now, TrialDays = TrialLength, LastRun = now };
            LicenseData d = Read();
            if (d == null || d.Checksum != Sign(d) || d.MachineGuid != MachineId())
                return new LicenseData { MachineGuid = MachineId(), TrialStart = now, TrialDays = 0, LastRun = now };
            if (!d.IsPaid && now < d.LastRun) d.TrialDays = 0; // clock set back
            return d;
        }

        private static int DaysLeft(LicenseData d, DateTimeOffset now) =>
            d.IsPaid ? 0 : Math.Max(0, d.TrialDays - Math.Max(0, (int)(now - d.TrialStart).TotalDays));

        private static string Fields(LicenseData d) =>
            "MachineGuid=" + d.MachineGuid + "\n"
            + "TrialStart=" + d.TrialStart.ToString("o", Inv) + "\n"
            + "TrialDays=" + d.TrialDays.ToString(Inv) + "\n"
            + "LastRun=" + d.LastRun.ToString("o", Inv) + "\n"
            + "IsPaid=" + (d.IsPaid ? "1" : "0") + "\n"
            + "ProductKey=" + d.ProductKey + "\n"
            + "Tier=" + d.Tier + "\n"
            + "LastOnlineCheck=" + d.LastOnlineCheck.ToString("o", Inv) + "\n";

        private static string Sign(LicenseData d)
        {
            using (var hmac = new HMACSHA256(ChecksumKey))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(Fields(d))));
        }

        private static void Save(LicenseData d)
        {
            d.Checksum = Sign(d);
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, Fields(d) + "Checksum=" + d.Checksum + "\n");
        }

        /// <summary>The record in the file, or null when it cannot be read.</summary>
        private static LicenseData Read()
        {
            try
            {
                var v = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) v[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
                return new LicenseData
                {
                    MachineGuid = v["MachineGuid"],
                    TrialStart = DateTimeOffset.ParseExact(v["TrialStart"], "o", Inv),
                    TrialDays = int.Parse(v["TrialDays"], Inv),
                    LastRun = DateTimeOffset.ParseExact(v["LastRun"], "o", Inv),
                    IsPaid = v["IsPaid"] == "1",
                    ProductKey = v["ProductKey"],
                    Tier = v["Tier"],
                    LastOnlineCheck = DateTimeOffset.ParseExact(v["LastOnlineCheck"], "o", Inv),
                    Checksum = v["Checksum"]
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>A stable id of this machine: a hash of /etc/machine-id where there is one, else of the computer name.</summary>
        internal static string MachineId()
        {
            string source = Environment.MachineName;
            try
            {
                if (File.Exists("/etc/machine-id")) source = File.ReadAllText("/etc/machine-id").Trim();
            }
            catch (Exception) { }
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(source));
                Array.Resize(ref hash, 16);
                return new Guid(hash).ToString();
            }
        }

        /// <summary>
        /// POSTs key and machine to &lt;LicenseServerUrl&gt;activate; the answer is {"valid":…,"tier":"…","message":"…"}.
        /// A missing address or a network failure counts as a refusal.
        /// </summary>
        private static bool AskServer(string key, out string tier, out string message)
        {
            tier = null;
            string url = ServerUrl();
            if (string.IsNullOrEmpty(url))
            {
                message = CoreConfig.T("The license server address (LicenseServerUrl) is not configured.");
                return false;
            }
            string answer, error = "";
            try
            {
                using (var web = new WebClient())
                {
                    byte[] reply = web.UploadValues(url.TrimEnd('/') + "/activate",
                        new NameValueCollection { { "key", key }, { "machine", MachineId() } });
                    answer = Encoding.UTF8.GetString(reply);
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var reader = new StreamReader(ex.Response.GetResponseStream())) answer = reader.ReadToEnd();
                error = ex.Message;
            }
            catch (Exception ex)
            {
                message = string.Format(CoreConfig.T("The license server could not be reached.\n\n{0}"), ex.Message);
                return false;
            }
            tier = JsonString(answer, "tier");
            message = JsonString(answer, "message") ?? error;
            return Regex.IsMatch(answer, "\"valid\"\\s*:\\s*true");
        }

        private static string JsonString(string json, string name)
        {
            Match m = Regex.Match(json, "\"" + name + "\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\"");
            return m.Success ? Regex.Unescape(m.Groups[1].Value) : null;
        }
    }
}
