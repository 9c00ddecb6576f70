/*
 * A network terminal on port 8080 that requires pairing and declares no other capabilities.
 */
namespace Callevan.Pos.Bridge.Terminal
{
    public class PaxWebLink : NetworkTerminal
    {
        public const int DefaultPort = 8080;

        public PaxWebLink()
            : base(DefaultPort, new TerminalCapabilities { RequiresPairing = true })
        {
        }
    }
}
