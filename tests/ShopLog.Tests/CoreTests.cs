/*
 * Tests the licence check by running LicenseManager.CheckAtStartup with a clock pinned to T0 plus
 * a given number of days, then reading the remaining trial days it writes back into the program's
 * settings. The constructor gives each test instance its own GUID-named licence file and a prompt
 * that offers no key. Dispose deletes that file and restores the file name, prompt, clock and
 * server URL, so no licence state carries over between tests. StartAt is the shared step: it sets
 * the clock, answers every dialog the check opens through Modal, and collects their texts in
 * messages. The last test starts a separate licence server process and checks that a refused key
 * leaves the trial locked.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Melvalix.Core;
using Xunit;
using ShopSettings = stockManagement.Properties.Settings;

namespace ShopLog.Tests
{
    /// <summary>Melvalix.Core: the trial licence and the licence server's refusal.</summary>
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// Every StartAt offsets from this fixed instant, so the day counts in the assertions do
        /// not depend on the real date.
        /// </summary>
        private static readonly DateTimeOffset T0 = new DateTimeOffset(2026, 1, 1, 9, 0, 0, TimeSpan.Zero);
        /// <summary>
        /// Dialog texts from every check and activation within one test, in the order they
        /// appeared.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        private readonly string licenseFile;

        public CoreTests()
        {
            // Calling Init runs Host's static constructor, so CoreConfig.Current is initialised
            // before it is read on the next line.
            Host.Init();
            licenseFile = CoreConfig.Current.LicenseFileName;
            // A fresh GUID in the name means each test starts with no trial recorded on disk.
            CoreConfig.Current.LicenseFileName = "license_test_" + Guid.NewGuid().ToString("N") + ".dat";
            CoreConfig.Current.ActivationPrompt = () => null;
        }

        public void Dispose()
        {
            // FilePath is read while the test's own file name is still configured, so this deletes
            // the test file; it must stay before the name is restored.
            File.Delete(LicenseManager.FilePath);
            CoreConfig.Current.LicenseFileName = licenseFile;
            CoreConfig.Current.ActivationPrompt = null;
            // Puts back the real clock and the configured server URL, since the tests replace both
            // through these static delegates.
            LicenseManager.Now = () => DateTimeOffset.Now;
            LicenseManager.ServerUrl = () => ConfigurationManager.AppSettings["LicenseServerUrl"];
        }

        /// <summary>The startup check at T0 + days; what its dialogs said goes to messages.</summary>
        private bool StartAt(double days)
        {
            // The lambda captures days, so every read of Now during this check returns the same
            // instant.
            LicenseManager.Now = () => T0.AddDays(days);
            bool ok = false;
            // ok is set inside the step because Modal.Answer returns the dialog texts, not the
            // step's result.
            messages.AddRange(Modal.Answer(() => ok = LicenseManager.CheckAtStartup()));
            return ok;
        }

        [Fact]
        public void TrialCountsDownFromItsRecordedStart()
        {
            Assert.True(StartAt(0));
            Assert.Equal(30, ShopSettings.Default.TrialDaysRemaining);
            // Worked numbers: the trial starts at day 0 with 30 days; 10.5 days in, 20 remain, so
            // the part day is not counted; at day 30, 0 remain and the check fails.
            Assert.True(StartAt(10.5));
            Assert.Equal(20, ShopSettings.Default.TrialDaysRemaining);
            Assert.False(StartAt(30));
            Assert.Equal(0, ShopSettings.Default.TrialDaysRemaining);
        }

        [Fact]
        public void TamperedLicenseFileEndsTheTrial()
        {
            Assert.True(StartAt(0));
            // Raising the recorded trial length in the file's text must make the file invalid
            // rather than extend the trial.
            File.WriteAllText(LicenseManager.FilePath, File.ReadAllText(LicenseManager.FilePath).Replace("TrialDays=30", "TrialDays=300"));
            Assert.False(StartAt(1));
            Assert.Equal(0, ShopSettings.Default.TrialDaysRemaining);
        }

        [Fact]
        public void ClockSetBackEndsTheTrialForGood()
        {
            Assert.True(StartAt(5));
            // Day 4 is earlier than the recorded day 5 start, so the check fails; day 6 still
            // fails, so the trial stays ended after the clock moves forward again.
            Assert.False(StartAt(4));
            Assert.False(StartAt(6));
            Assert.Equal(0, ShopSettings.Default.TrialDaysRemaining);
        }

        [Fact]
        public void KeyRefusedByTheLicenseServerLeavesTheExpiredTrialLocked()
        {
            // Next(800) gives 0 to 799, so the port is between 18100 and 18899.
            int port = 18100 + new Random().Next(800);
            string dll = Path.Combine(Host.Root, "stubs/LicenseServer/bin/Debug/net10.0/LicenseServerStandIn.dll");
            using (var server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    // Blocks until the server prints READY, so no request is sent before it is
                    // listening.
                    Assert.Equal("READY", server.StandardOutput.ReadLine());
                    LicenseManager.ServerUrl = () => "http://localhost:" + port + "/";
                    // From here on the prompt offers a key, which the server refuses.
                    CoreConfig.Current.ActivationPrompt = () => "ABCD-EFGH-IJKL";
                    Assert.True(StartAt(0));

                    // Day 31 is past the 30-day trial, so the check fails and only activation
                    // could unlock the program.
                    Assert.False(StartAt(31));
                    // activated starts true, so the assertion below passes only if
                    // ActivateManually itself returns false.
                    bool activated = true;
                    messages.AddRange(Modal.Answer(() => activated = LicenseManager.ActivateManually()));
                    Assert.False(activated);
                    Assert.Contains(messages, m => m.Contains("Product key not recognised."));
                    Assert.False(LicenseTier.IsAtLeast("Starter"));
                    // The refusal must not leave a paid licence recorded in the file.
                    Assert.DoesNotContain("IsPaid=1", File.ReadAllText(LicenseManager.FilePath));
                }
                finally
                {
                    // Runs in finally, so the server process ends even when an assertion above
                    // fails.
                    server.Kill();
                }
            }
        }
    }
}
