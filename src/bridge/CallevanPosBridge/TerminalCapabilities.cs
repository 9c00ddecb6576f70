/*
 * Flags telling the POS which optional operations a terminal type offers; all default to false.
 */
namespace Callevan.Pos.Bridge
{
    public class TerminalCapabilities
    {
        public bool SupportsDeviceDiscovery { get; set; }

        public bool SupportsReconciliation { get; set; }

        public bool SupportsFirmwareUpdate { get; set; }

        public bool RequiresPairing { get; set; }
    }
}
