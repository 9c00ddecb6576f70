// Stand-in for one payment device: the library's Terminal.Simulator behind the devices' TCP
// conversation (described in Terminal.NetworkTerminal) and their UDP discovery.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Callevan.Pos.Bridge;
using Callevan.Pos.Bridge.Terminal;

namespace TerminalStandIn
{
    public class Device
    {
        private readonly string _name;
        private readonly int _port;
        private readonly bool _requiresPairing;
        private readonly string _serialNumber;
        private TcpClient _owner;
        private StreamReader _reader;
        private StreamWriter _writer;
        private string _issuedUsername;
        private string _issuedPassword;

        public Device(string name, int port, string terminalId, bool requiresPairing)
        {
            _name = name;
            _port = port;
            _requiresPairing = requiresPairing;
            _serialNumber = "SN-" + terminalId;
            PairingCode = new Random().Next(100000, 1000000).ToString();
            Simulator = new Simulator(terminalId);
            Simulator.Connect();
            Simulator.StatusUpdate += (sender, e) =>
            {
                Write("STATUS", e.Status, e.Message);
                if (e.Status == TerminalStatus.Receipt)
                    Console.WriteLine("{0} printed:{1}{2}", _name, Environment.NewLine, e.Message);
            };
            Simulator.ConfirmationRequest += (sender, e) => e.Continue = Ask("CONFIRM", e.ConfirmationType)[0] == "YES";
            Simulator.ProcessReferral += (sender, e) => e.AuthorisationCode = Ask("REFERRAL")[1];
            Simulator.Cashback += (sender, e) => e.Continue = Ask("CASHBACK", e.Amount)[0] == "YES";
        }

        public string PairingCode { get; private set; }

        public Simulator Simulator { get; private set; }

        public void Start()
        {
            var listener = new TcpListener(IPAddress.Any, _port);
            listener.Start();
            Run(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    Run(() => Serve(client));
                }
            });
            var discovery = new UdpClient(_port);
            Run(() =>
            {
                while (true)
                {
                    var sender = new IPEndPoint(IPAddress.Any, 0);
                    discovery.Receive(ref sender);
                    var answer = Encoding.UTF8.GetBytes(NetworkTerminal.FormatLine(_name, _port, _serialNumber));
                    discovery.Send(answer, answer.Length, sender);
                }
            });
            Console.WriteLine("{0} on port {1}{2}", _name, _port, _requiresPairing ? ", pairing code " + PairingCode : String.Empty);
        }

        private static void Run(ThreadStart action)
        {
            new Thread(action) { IsBackground = true }.Start();
        }

        private void Serve(TcpClient client)
        {
            try
            {
                var reader = new StreamReader(client.GetStream());
                var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string answer;
                    try
                    {
                        answer = Answer(client, reader, writer, NetworkTerminal.ParseLine(line));
                    }
                    catch (Exception ex)
                    {
                        answer = NetworkTerminal.FormatLine("ERROR", ex.Message);
                    }
                    writer.WriteLine(answer);
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                lock (Simulator)
                {
                    if (_owner == client)
                        _owner = null;
                }
                client.Close();
            }
        }

        private string Answer(TcpClient client, StreamReader reader, StreamWriter writer, string[] request)
        {
            lock (Simulator)
            {
                Simulator.Clear();
                _reader = reader;
                _writer = writer;
                switch (request[0])
                {
                    case "PAIR":
                        if (!_requiresPairing)
                            throw new NotSupportedException("This terminal does not pair.");
                        if (request[2] != PairingCode)
                            throw new InvalidOperationException("Wrong pairing code.");
                        _issuedUsername = "pos-" + request[1];
                        _issuedPassword = Guid.NewGuid().ToString("N").Substring(0, 12);
                        return NetworkTerminal.FormatLine("OK", _issuedUsername, _issuedPassword);
                    case "UPDATE":
                        Check(Simulator.UpdateFirmware());
                        return "OK";
                    case "LOGIN":
                        if (_owner != null && _owner != client)
                            return NetworkTerminal.FormatLine("INUSE", "The terminal is in use by another POS.");
                        if (_requiresPairing && (_issuedUsername == null || request[1] != _issuedUsername || request[2] != _issuedPassword))
                            throw new InvalidOperationException("Login refused: pair with the terminal and use the credentials that it issued.");
                        Simulator.TerminalConfiguration.Username = request[1];
                        Check(Simulator.Login());
                        _owner = client;
                        return NetworkTerminal.FormatLine("OK", Simulator.TerminalVersion);
                }

                if (_owner != client)
                    throw new InvalidOperationException("Not logged in to the terminal: log in first.");
                switch (request[0])
                {
                    case "LOGOUT":
                        _owner = null;
                        Check(Simulator.Logout());
                        return "OK";
                    case "RECONCILE":
                        Check(Simulator.ReconcileTotals());
                        return "OK";
                    default:
                        Simulator.TerminalConfiguration.PrintReceiptsOnTerminal = Boolean.Parse(request[2]);
                        var result = Simulator.StartTransaction(request[0] == "SALE" ? TransactionType.Sale : TransactionType.Refund, Int32.Parse(request[1]));
                        Check(result != TransactionResult.Failed);
                        return NetworkTerminal.FormatLine("OK", result, Simulator.TransactionDetail.ToJson());
                }
            }
        }

        private void Check(bool succeeded)
        {
            if (!succeeded)
                throw new InvalidOperationException(Simulator.AllErrors[0].Message);
        }

        private void Write(params object[] words)
        {
            _writer.WriteLine(NetworkTerminal.FormatLine(words));
        }

        private string[] Ask(params object[] words)
        {
            Write(words);
            return NetworkTerminal.ParseLine(_reader.ReadLine());
        }
    }
}
