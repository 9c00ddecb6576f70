/*
 * Stages a terminal reports during an operation, including receipt text.
 */
namespace Callevan.Pos.Bridge
{
    public enum TerminalStatus
    {
        PresentCard,
        Authorising,
        Receipt,
        Complete
    }
}
