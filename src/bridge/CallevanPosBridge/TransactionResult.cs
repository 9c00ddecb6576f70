/*
 * Names four transaction outcomes; Approved has value 0, so it is the default.
 */
namespace Callevan.Pos.Bridge
{
    public enum TransactionResult
    {
        Approved,
        Declined,
        Cancelled,
        Failed
    }
}
