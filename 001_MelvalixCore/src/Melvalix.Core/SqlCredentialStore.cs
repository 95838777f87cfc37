using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Melvalix.Core
{
    /// <summary>
    /// Keeps the sa password in the host's credential file under %ProgramData%\Melvalix\MySoftware.
    /// Not bound to the machine: a Client PC saves the same password as the server PC.
    /// </summary>
    public static class SqlCredentialStore
    {
        private static string FilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"Melvalix\MySoftware", CoreConfig.Current.CredentialFileName);

        /// <summary>The saved password, or null when nothing is saved.</summary>
        public static string Load()
        {
            if (!File.Exists(FilePath)) return null;
            return Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(FilePath).Trim()));
        }

        public static void Save(string password)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, Convert.ToBase64String(Encoding.UTF8.GetBytes(password ?? "")));
        }

        public static string GenerateRandomPassword(int length)
        {
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789";
            var bytes = new byte[length];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            var sb = new StringBuilder(length);
            foreach (byte b in bytes) sb.Append(chars[b % chars.Length]);
            return sb.ToString();
        }
    }
}
