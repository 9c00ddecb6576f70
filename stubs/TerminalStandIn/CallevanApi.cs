// Stand-in for the Callevan API: answers transaction lookups from the stand-in devices' journals
// and refuses any API key but its own.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace TerminalStandIn
{
    public class CallevanApi
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _apiKey;
        private readonly List<Device> _devices;

        public CallevanApi(string url, string apiKey, List<Device> devices)
        {
            _listener.Prefixes.Add(url);
            _apiKey = apiKey;
            _devices = devices;
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                var context = _listener.GetContext();
                var query = context.Request.QueryString;
                var status = HttpStatusCode.NotFound;
                var body = "Transaction not found.";
                if (context.Request.Headers["ApiKey"] != _apiKey)
                {
                    status = HttpStatusCode.Unauthorized;
                    body = "API key refused.";
                }
                else
                {
                    foreach (var device in _devices)
                    {
                        lock (device.Simulator)
                        {
                            if (device.Simulator.GetTransactionDetail(query["merchantId"], query["terminalId"], Int32.Parse(query["receiptNumber"]), Int32.Parse(query["amount"])))
                            {
                                status = HttpStatusCode.OK;
                                body = device.Simulator.TransactionDetail.ToJson();
                            }
                            device.Simulator.Clear();
                        }
                    }
                }
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = (int)status;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
