/*
 * Plain data record for licensing state: machine identity, trial start and length, last run, paid
 * flag, product key, tier, last online check and checksum.
 */
using System;

namespace Melvalix.Core
{
    public class LicenseData
    {
        public string MachineGuid { get; set; }
        public DateTimeOffset TrialStart { get; set; }
        public int TrialDays { get; set; }
        public DateTimeOffset LastRun { get; set; }
        public bool IsPaid { get; set; }
        public string ProductKey { get; set; }
        public string Tier { get; set; }
        public DateTimeOffset LastOnlineCheck { get; set; }
        public string Checksum { get; set; }
    }
}
