using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Callevan.Pos.Bridge.Terminal
{
    // The conversation that the Kinetic Smart, PAX WebLink and Spire SPx hold with the POS over TCP, in
    // lines of words separated by single spaces, each word escaped as by Uri.EscapeDataString.
    // The POS sends one request:
    //   LOGIN username password | LOGOUT | SALE amount print | REFUND amount print | RECONCILE | UPDATE | PAIR deviceId pairingCode
    // The device may then say, any number of times:
    //   STATUS status message          no answer
    //   CONFIRM confirmationType       the POS answers YES or NO
    //   REFERRAL                       the POS answers AUTH authorisationCode (empty refuses)
    //   CASHBACK amount                the POS answers YES or NO
    // and ends with one final answer:
    //   OK ...                         LOGIN: version; SALE, REFUND: result transactionJson; PAIR: username password
    //   ERROR message
    //   INUSE message                  another POS is logged in to the device
    // Discovery: a UDP datagram DISCOVER to the type's default port; each device answers "name port serialNumber".
    public abstract class NetworkTerminal : TerminalBase
    {
        private readonly int _defaultPort;
        private TcpClient _client;
        private StreamReader _reader;
        private StreamWriter _writer;

        protected NetworkTerminal(int defaultPort, TerminalCapabilities capabilities)
            : base(defaultPort, capabilities)
        {
            _defaultPort = defaultPort;
        }

        public static string FormatLine(params object[] words)
        {
            return String.Join(" ", words.Select(w => Uri.EscapeDataString(String.Format("{0}", w))));
        }

        public static string[] ParseLine(string line)
        {
            return line.Split(' ').Select(Uri.UnescapeDataString).ToArray();
        }

        protected override void OnConnect()
        {
            _client = new TcpClient(TerminalConfiguration.Hostname, TerminalConfiguration.Port);
            _reader = new StreamReader(_client.GetStream());
            _writer = new StreamWriter(_client.GetStream()) { AutoFlush = true, NewLine = "\n" };
        }

        protected override string OnLogin()
        {
            return Converse("LOGIN", TerminalConfiguration.Username, TerminalConfiguration.Password)[1];
        }

        protected override void OnLogout()
        {
            Converse("LOGOUT");
        }

        protected override void OnClose()
        {
            if (_client != null)
                _client.Close();
            _client = null;
        }

        protected override TransactionResult OnStartTransaction(TransactionType transactionType, int amount)
        {
            var answer = Converse(transactionType.ToString().ToUpperInvariant(), amount, TerminalConfiguration.PrintReceiptsOnTerminal);
            TransactionDetail = TransactionDetail.FromJson(answer[2]);
            return (TransactionResult)Enum.Parse(typeof(TransactionResult), answer[1]);
        }

        protected override void OnReconcileTotals()
        {
            Converse("RECONCILE");
        }

        protected override void OnUpdateFirmware()
        {
            Converse("UPDATE");
        }

        protected override void OnPair(string deviceId, string pairingCode)
        {
            var answer = Converse("PAIR", deviceId, pairingCode);
            TerminalConfiguration.Username = answer[1];
            TerminalConfiguration.Password = answer[2];
        }

        protected override List<DiscoveredTerminal> OnDiscoverTerminals(int timeout)
        {
            var terminals = new List<DiscoveredTerminal>();
            using (var client = new UdpClient())
            {
                client.EnableBroadcast = true;
                var request = Encoding.UTF8.GetBytes("DISCOVER");
                client.Send(request, request.Length, TerminalConfiguration.DiscoveryAddress, _defaultPort);
                Log(String.Format("Sent: DISCOVER to {0}:{1}", TerminalConfiguration.DiscoveryAddress, _defaultPort));
                var deadline = DateTime.Now.AddMilliseconds(timeout);
                while (DateTime.Now < deadline)
                {
                    client.Client.ReceiveTimeout = Math.Max(1, (int)(deadline - DateTime.Now).TotalMilliseconds);
                    var sender = new IPEndPoint(IPAddress.Any, 0);
                    try
                    {
                        var line = Encoding.UTF8.GetString(client.Receive(ref sender));
                        Log(String.Format("Received from {0}: {1}", sender, line));
                        var words = ParseLine(line);
                        terminals.Add(new DiscoveredTerminal { Name = words[0], Hostname = sender.Address.ToString(), Port = Int32.Parse(words[1]), SerialNumber = words[2] });
                    }
                    catch (SocketException ex) when (ex.SocketErrorCode == SocketError.TimedOut)
                    {
                    }
                }
            }
            return terminals;
        }

        private void Send(params object[] words)
        {
            var line = FormatLine(words);
            Log("Sent: " + line);
            _writer.WriteLine(line);
        }

        private string[] Converse(params object[] request)
        {
            Send(request);
            while (true)
            {
                var line = _reader.ReadLine();
                if (line == null)
                    throw new IOException("The terminal closed the connection.");
                Log("Received: " + line);
                var words = ParseLine(line);
                switch (words[0])
                {
                    case "STATUS":
                        RaiseStatusUpdate((TerminalStatus)Enum.Parse(typeof(TerminalStatus), words[1]), words[2]);
                        break;
                    case "CONFIRM":
                        Send(RequestConfirmation((ConfirmationType)Enum.Parse(typeof(ConfirmationType), words[1])) ? "YES" : "NO");
                        break;
                    case "REFERRAL":
                        Send("AUTH", RequestReferral());
                        break;
                    case "CASHBACK":
                        Send(RequestCashback(Int32.Parse(words[1])) ? "YES" : "NO");
                        break;
                    case "INUSE":
                        TerminalState = TerminalState.InUse;
                        throw new InvalidOperationException(words[1]);
                    case "ERROR":
                        throw new InvalidOperationException(words[1]);
                    default:
                        return words;
                }
            }
        }
    }
}
