// Stand-in for the Kinetic Smart, PAX WebLink and Spire SPx payment devices and the Callevan API,
// which cannot be had here. Its first argument is the API key that the API accepts.
using System;
using System.Collections.Generic;
using System.Threading;
using Callevan.Pos.Bridge.Terminal;

namespace TerminalStandIn
{
    public static class Program
    {
        public const string CallevanApiUrl = "http://localhost:8090/";

        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : Guid.NewGuid().ToString("N"));
            Thread.Sleep(Timeout.Infinite);
        }

        public static List<Device> Start(string apiKey)
        {
            var devices = new List<Device>
            {
                new Device("Kinetic Smart", KineticSmart.DefaultPort, "KS000001", false),
                new Device("PAX WebLink", PaxWebLink.DefaultPort, "PX000001", true),
                new Device("Spire SPx", SpireSPx.DefaultPort, "SP000001", false)
            };
            devices.ForEach(d => d.Start());
            new CallevanApi(CallevanApiUrl, apiKey, devices).Start();
            Console.WriteLine("Callevan API on {0} with API key {1}", CallevanApiUrl, apiKey);
            return devices;
        }
    }
}
