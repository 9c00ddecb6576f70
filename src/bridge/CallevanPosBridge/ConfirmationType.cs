/*
 * Kinds of confirmation a terminal may ask the POS for.
 */
namespace Callevan.Pos.Bridge
{
    public enum ConfirmationType
    {
        SignatureAccepted
    }
}
