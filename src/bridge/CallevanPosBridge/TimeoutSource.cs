/*
 * Which wait timed out; only shared login raises one.
 */
namespace Callevan.Pos.Bridge
{
    public enum TimeoutSource
    {
        SharedLogin
    }
}
