/*
 * A network terminal on port 7000 that supports device discovery and reconciliation; its other
 * capability flags stay false.
 */
namespace Callevan.Pos.Bridge.Terminal
{
    public class KineticSmart : NetworkTerminal
    {
        public const int DefaultPort = 7000;

        public KineticSmart()
            : base(DefaultPort, new TerminalCapabilities { SupportsDeviceDiscovery = true, SupportsReconciliation = true })
        {
        }
    }
}
