/*
 * Configures the local SQLEXPRESS instance for network SQL logins: mixed authentication, a random
 * sa password handed to SqlCredentialStore, TCP on fixed port 1433, and a matching Windows
 * Firewall rule that can be added or removed. SQL work uses a Windows-authenticated connection to
 * master, so it does not need sa. The methods share only constants. EnableTcpIp alone restarts the
 * service, waiting through WaitForState.
 */
using System;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.Wmi;

namespace Melvalix.Core
{
    /// <summary>
    /// sa için Mixed Mode, sa şifresi sıfırlama, TCP/IP,
    /// Firewall kuralı ekleme/silme (COM ile).
    /// </summary>
    public static class SqlServerSetup
    {
        /// <summary>
        /// Integrated Security means the current Windows account must have rights on the instance,
        /// and every SQL step here depends on that.
        /// </summary>
        private const string LocalMasterConnection =
            @"Integrated Security=SSPI;Persist Security Info=False;Initial Catalog=master;Data Source=.\sqlexpress";

        /// <summary>
        /// RemoveFirewallRule matches this name by substring, so any rule whose name contains it is
        /// removed too.
        /// </summary>
        private const string FirewallRuleName = "sql server tcp";
        /// <summary>
        /// Combined as 1 | 2 = 3 in Profiles, which covers domain and private networks but not
        /// public ones.
        /// </summary>
        private const int ProfileDomain = 1;
        private const int ProfilePrivate = 2;

        public static void EnableMixedMode()
        {
            string serverName;
            using (var con = new SqlConnection(LocalMasterConnection))
            using (var cmd = new SqlCommand("select @@ServerName", con))
            {
                con.Open();
                serverName = Convert.ToString(cmd.ExecuteScalar());
            }

            var srv = new Server(serverName);
            srv.ConnectionContext.Connect();
            try
            {
                srv.Settings.LoginMode = ServerLoginMode.Mixed;
                srv.Settings.Alter();
            }
            finally
            {
                srv.ConnectionContext.Disconnect();
            }
        }

        /// <summary>Random şifre üretir, sa'ya atar, kaydeder. Yeni şifreyi döndürür.</summary>
        public static string ResetSaPassword()
        {
            string newPassword = SqlCredentialStore.GenerateRandomPassword(24);

            using (var con = new SqlConnection(LocalMasterConnection))
            {
                var srv = new Server(new ServerConnection(con));
                // Each single quote is doubled so the password cannot end the N'...' literal
                // early, and CHECK_POLICY OFF keeps Windows password rules from rejecting it.
                var sql = @"USE [master]
GO
ALTER LOGIN [sa] WITH PASSWORD=N'" + newPassword.Replace("'", "''") + @"', DEFAULT_DATABASE=[master], DEFAULT_LANGUAGE=[us_english], CHECK_EXPIRATION=OFF, CHECK_POLICY=OFF
GO";
                srv.ConnectionContext.ExecuteNonQuery(sql);
            }

            // Saved only after ALTER LOGIN succeeds, so if the batch throws, the stored credential
            // is left as it was.
            SqlCredentialStore.Save(newPassword);
            return newPassword;
        }

        /// <param name="architecture">"64bit" veya "32bit".</param>
        public static void EnableTcpIp(string architecture)
        {
            var managedComputer = new ManagedComputer();
            // Any other value leaves the provider architecture at its default.
            if (architecture == "64bit")
                managedComputer.ConnectionSettings.ProviderArchitecture = ProviderArchitecture.Use64bit;
            else if (architecture == "32bit")
                managedComputer.ConnectionSettings.ProviderArchitecture = ProviderArchitecture.Use32bit;

            var service = managedComputer.Services["MSSQL$SQLEXPRESS"];
            // The service is stopped only if it is running, but it is started below either way, so
            // a stopped service ends up running.
            if (service.ServiceState == ServiceState.Running)
            {
                service.Stop();
                service.Alter();
                WaitForState(service, ServiceState.Stopped);
            }

            ServerInstance serverInstance = managedComputer.ServerInstances["SQLEXPRESS"];
            ServerProtocol prot = serverInstance.ServerProtocols["Tcp"];

            prot.IsEnabled = true;
            // Clearing the dynamic port and setting TcpPort pins IPAll to static port 1433, the
            // port the firewall rule opens.
            prot.IPAddresses["IPAll"].IPAddressProperties["TcpDynamicPorts"].Value = "";
            prot.IPAddresses["IPAll"].IPAddressProperties["TcpPort"].Value = "1433";
            prot.Alter();

            service.Start();
            service.Alter();
            WaitForState(service, ServiceState.Running);
        }

        private static void WaitForState(Service svc, ServiceState wanted)
        {
            // Polls every 500 ms, with Refresh rereading the state, for about 120 checks before
            // timing out.
            DateTime deadline = DateTime.UtcNow.AddSeconds(60);
            while (DateTime.UtcNow < deadline)
            {
                svc.Refresh();
                if (svc.ServiceState == wanted) return;
                System.Threading.Thread.Sleep(500);
            }
            throw new TimeoutException($"SQL Server service did not reach state {wanted} in 60 seconds.");
        }

        public static void AddFirewallRule()
        {
            dynamic newRule = Activator.CreateInstance(
                Type.GetTypeFromProgID("HNetCfg.FwRule"));

            newRule.Enabled = true;
            // Windows Firewall API values: action 1 allows, direction 1 is inbound, and protocol 6
            // is TCP.
            newRule.Action = 1;
            newRule.Direction = 1;
            newRule.Protocol = 6;
            newRule.LocalPorts = "1433";
            newRule.Name = FirewallRuleName;
            newRule.Description = "Created by Application";
            newRule.Profiles = ProfileDomain | ProfilePrivate;

            dynamic policy = Activator.CreateInstance(
                Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
            policy.Rules.Add(newRule);
        }

        public static void RemoveFirewallRule()
        {
            dynamic policy = Activator.CreateInstance(
                Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));

            var toRemove = new System.Collections.Generic.List<string>();
            // Names are gathered first and removed after the loop, so the Rules collection is not
            // changed while it is being enumerated.
            foreach (dynamic rule in (System.Collections.IEnumerable)policy.Rules)
            {
                string name = rule.Name;
                if (name != null && name.Contains(FirewallRuleName)) toRemove.Add(name);
            }

            foreach (string name in toRemove)
                policy.Rules.Remove(name);
        }
    }
}
