/*
 * Names two transaction kinds; Sale has value 0, so it is the default.
 */
namespace Callevan.Pos.Bridge
{
    public enum TransactionType
    {
        Sale,
        Refund
    }
}
