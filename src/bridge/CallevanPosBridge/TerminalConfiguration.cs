/*
 * Connection, login, logging, timeout and API settings for one terminal. At construction the API
 * URL and discovery address come from the application's appSettings, the address falling back to
 * the limited broadcast address. Everything else starts unset for the caller to fill in. Timeouts
 * are in milliseconds.
 */
using System.Configuration;

namespace Callevan.Pos.Bridge
{
    public class TerminalConfiguration
    {
        public TerminalConfiguration()
        {
            CallevanApiUrl = ConfigurationManager.AppSettings["CallevanApiUrl"];
            DiscoveryAddress = ConfigurationManager.AppSettings["DiscoveryAddress"] ?? "255.255.255.255";
        }

        public string Hostname { get; set; }

        public int Port { get; set; }

        public bool PrintReceiptsOnTerminal { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public bool EnableDebugLogging { get; set; }

        public string DebugLogPath { get; set; }

        public int LoginTimeout { get; set; }

        public int SharedLoginTimeout { get; set; }

        public string CallevanApiKey { get; set; }

        public string CallevanApiUrl { get; set; }

        public string DiscoveryAddress { get; set; }
    }
}
