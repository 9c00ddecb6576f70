/*
 * Picks the terminal type by port, since each type has its own default: 22000 simulator, 7000
 * Kinetic Smart, 8080 PAX WebLink, 9000 Spire SPx. Any other port throws ArgumentException.
 */
using System;

namespace Callevan.Pos.Bridge
{
    public static class TerminalFactory
    {
        public static TerminalBase Create(int port)
        {
            switch (port)
            {
                case Terminal.Simulator.DefaultPort:
                    return new Terminal.Simulator();
                case Terminal.KineticSmart.DefaultPort:
                    return new Terminal.KineticSmart();
                case Terminal.PaxWebLink.DefaultPort:
                    return new Terminal.PaxWebLink();
                case Terminal.SpireSPx.DefaultPort:
                    return new Terminal.SpireSPx();
                default:
                    throw new ArgumentException(String.Format("No terminal type uses port {0}.", port), "port");
            }
        }
    }
}
