using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ExcelDataReader;
using Melvalix.Core;
using Xunit;
using ShopSettings = stockManagement.Properties.Settings;

namespace ShopLog.Tests
{
    /// <summary>Melvalix.Core: the xlsx writer, the trial licence, LicenseTier and the Storage screen.</summary>
    public class CoreTests : IDisposable
    {
        private static readonly DateTimeOffset T0 = new DateTimeOffset(2026, 1, 1, 9, 0, 0, TimeSpan.Zero);
        private readonly List<string> messages = new List<string>();
        private readonly string licenseFile;

        public CoreTests()
        {
            Host.Init();
            licenseFile = CoreConfig.Current.LicenseFileName;
            CoreConfig.Current.LicenseFileName = "license_test_" + Guid.NewGuid().ToString("N") + ".dat";
            CoreConfig.Current.ActivationPrompt = () => null;
        }

        public void Dispose()
        {
            File.Delete(LicenseManager.FilePath);
            CoreConfig.Current.LicenseFileName = licenseFile;
            CoreConfig.Current.ActivationPrompt = null;
            LicenseManager.Now = () => DateTimeOffset.Now;
            LicenseManager.ServerUrl = () => ConfigurationManager.AppSettings["LicenseServerUrl"];
        }

        /// <summary>The startup check at T0 + days; what its dialogs said goes to messages.</summary>
        private bool StartAt(double days)
        {
            LicenseManager.Now = () => T0.AddDays(days);
            bool ok = false;
            messages.AddRange(Modal.Answer(() => ok = LicenseManager.CheckAtStartup()));
            return ok;
        }

        [Fact]
        public void WorkbookWithTwoSheetsReadsBack()
        {
            string file = Path.Combine(Host.TempDir(), "book.xlsx");
            var w = new XlsxWriter("Sales");
            w.SetHeader(1, 1, "Item"); w.SetHeader(1, 2, "Amount"); w.SetHeader(1, 3, "Date");
            w.Set(2, 1, "Tea & <cake>"); w.Set(2, 2, 12.5m); w.Set(2, 3, new DateTime(2026, 5, 6));
            w.AddSheet("Summary").Set(1, 1, 42);
            w.Save(file);

            var r = XlsxReader.Open(file);
            Assert.Equal(new object[] { "Item", "Amount", "Date", "Tea & <cake>", 12.5, new DateTime(2026, 5, 6).ToOADate() },
                new[] { r.Value(1, 1), r.Value(1, 2), r.Value(1, 3), r.Value(2, 1), r.Value(2, 2), r.Value(2, 3) });
            using (var s = File.OpenRead(file))
            using (var reader = ExcelReaderFactory.CreateOpenXmlReader(s))
            {
                Assert.True(reader.NextResult() && reader.Read());
                Assert.Equal("Summary", reader.Name);
                Assert.Equal(42.0, reader.GetValue(0));
            }
        }

        [Fact]
        public void ExportGridLeavesOutTheHiddenColumn()
        {
            string file = Path.Combine(Host.TempDir(), "grid.xlsx");
            var grid = new DataGridView();
            grid.Columns.Add("Name", "Name"); grid.Columns.Add("Id", "Id"); grid.Columns.Add("Qty", "Qty");
            grid.Columns["Id"].Visible = false;
            grid.Rows.Add("Soap", 7, 3);
            XlsxWriter.ExportGrid(grid, "Grid", file);

            var r = XlsxReader.Open(file);
            Assert.Equal(2, r.RowCount);
            Assert.Equal(2, r.ColumnCount);
            Assert.Equal(new object[] { "Name", "Qty", "Soap", 3.0 }, new[] { r.Value(1, 1), r.Value(1, 2), r.Value(2, 1), r.Value(2, 2) });
        }

        [Fact]
        public void TrialCountsDownFromItsRecordedStart()
        {
            Assert.True(StartAt(0));
            Assert.Equal(30, ShopSettings.Default.TrialDaysRemaining);
            Assert.True(StartAt(10.5));
            Assert.Equal(20, ShopSettings.Default.TrialDaysRemaining);
            Assert.False(StartAt(30));
            Assert.Equal(0, ShopSettings.Default.TrialDaysRemaining);
        }

        [Fact]
        public void TamperedLicenseFileEndsTheTrial()
        {
            Assert.True(StartAt(0));
            File.WriteAllText(LicenseManager.FilePath, File.ReadAllText(LicenseManager.FilePath).Replace("TrialDays=30", "TrialDays=300"));
            Assert.False(StartAt(1));
            Assert.Equal(0, ShopSettings.Default.TrialDaysRemaining);
        }

        [Fact]
        public void ClockSetBackEndsTheTrialForGood()
        {
            Assert.True(StartAt(5));
            Assert.False(StartAt(4));
            Assert.False(StartAt(6));
            Assert.Equal(0, ShopSettings.Default.TrialDaysRemaining);
        }

        [Fact]
        public void KeyRefusedByTheLicenseServerLeavesTheExpiredTrialLocked()
        {
            int port = 18100 + new Random().Next(800);
            string dll = Path.Combine(Host.Root, "stubs/LicenseServer/bin/Debug/net10.0/LicenseServerStandIn.dll");
            using (var server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    Assert.Equal("READY", server.StandardOutput.ReadLine());
                    LicenseManager.ServerUrl = () => "http://localhost:" + port + "/";
                    CoreConfig.Current.ActivationPrompt = () => "ABCD-EFGH-IJKL";
                    Assert.True(StartAt(0));

                    Assert.False(StartAt(31));
                    bool activated = true;
                    messages.AddRange(Modal.Answer(() => activated = LicenseManager.ActivateManually()));
                    Assert.False(activated);
                    Assert.Contains(messages, m => m.Contains("Product key not recognised."));
                    Assert.False(LicenseTier.IsAtLeast("Starter"));
                    Assert.DoesNotContain("IsPaid=1", File.ReadAllText(LicenseManager.FilePath));
                }
                finally
                {
                    server.Kill();
                }
            }
        }

        [Fact]
        public void LicenseTierOpensEveryTierDuringTheTrialAndNoneAfterIt()
        {
            Assert.True(StartAt(0));
            Assert.True(LicenseTier.IsAtLeast("Pro") && LicenseTier.IsAtLeast("Standard") && LicenseTier.IsAtLeast("Starter"));
            LicenseManager.Now = () => T0.AddDays(30);
            Assert.False(LicenseTier.IsAtLeast("Starter"));
        }

        [Fact]
        public void StorageRefusesAFolderItCannotWriteTo()
        {
            string file = Path.Combine(Host.TempDir(), "plain-file");
            File.WriteAllText(file, "");
            ShopSettings.Default.StorageLocation = "";
            bool saved = true;
            using (var storage = new Storage())
                messages.AddRange(Modal.Answer(() => saved = storage.SaveFolder(Path.Combine(file, "sub"))));
            Assert.False(saved);
            Assert.Equal("", ShopSettings.Default.StorageLocation);
            Assert.Contains("cannot be written", Assert.Single(messages));
        }
    }
}
