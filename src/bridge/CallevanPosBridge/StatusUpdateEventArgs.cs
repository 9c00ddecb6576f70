/*
 * Carries a terminal status and its message to StatusUpdate handlers.
 */
using System;

namespace Callevan.Pos.Bridge
{
    public class StatusUpdateEventArgs : EventArgs
    {
        public TerminalStatus Status { get; set; }

        public string Message { get; set; }
    }
}
