/*
 * Holds one transaction's outcome: merchant, terminal and receipt identity, amount in minor units,
 * authorisation result and card details, plus a cross-reference and card tracking token that a
 * later lookup may fill in. FromJson and ToJson convert it with the data contract JSON serializer,
 * which for a class without data contract attributes uses the public read-write properties.
 * FromJson throws on text that is not a matching JSON object.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Callevan.Pos.Bridge
{
    public class TransactionDetail
    {
        public string MerchantId { get; set; }

        public string TerminalId { get; set; }

        public int ReceiptNumber { get; set; }

        public int Amount { get; set; }

        public string CrossReference { get; set; }

        public string AuthorisationCode { get; set; }

        public string AuthorisationMessage { get; set; }

        public string CardInputMethod { get; set; }

        public string CardType { get; set; }

        public string CardDescription { get; set; }

        public string ExpiryDate { get; set; }

        public string StartDate { get; set; }

        public Guid CardTrackingToken { get; set; }

        public static TransactionDetail FromJson(string json)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (TransactionDetail)new DataContractJsonSerializer(typeof(TransactionDetail)).ReadObject(stream);
            }
        }

        public string ToJson()
        {
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(TransactionDetail)).WriteObject(stream, this);
                // The serializer writes UTF-8, so the bytes are decoded the same way.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
