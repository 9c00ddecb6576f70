/*
 * One device that answered a discovery broadcast: its name, address, port and serial number.
 */
namespace Callevan.Pos.Bridge
{
    public class DiscoveredTerminal
    {
        public string Name { get; set; }

        public string Hostname { get; set; }

        public int Port { get; set; }

        public string SerialNumber { get; set; }
    }
}
