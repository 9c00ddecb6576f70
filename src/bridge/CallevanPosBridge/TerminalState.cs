/*
 * States TerminalBase tracks; InUse means another POS holds the device.
 */
namespace Callevan.Pos.Bridge
{
    public enum TerminalState
    {
        Disconnected,
        Connected,
        LoggedIn,
        InUse
    }
}
