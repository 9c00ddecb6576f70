/*
 * A network terminal on port 9000 that supports reconciliation and firmware update.
 */
namespace Callevan.Pos.Bridge.Terminal
{
    public class SpireSPx : NetworkTerminal
    {
        public const int DefaultPort = 9000;

        public SpireSPx()
            : base(DefaultPort, new TerminalCapabilities { SupportsReconciliation = true, SupportsFirmwareUpdate = true })
        {
        }
    }
}
