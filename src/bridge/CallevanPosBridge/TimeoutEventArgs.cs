/*
 * Tells a Timeout handler which wait, how many timeouts and how long; Continue keeps waiting.
 */
using System;

namespace Callevan.Pos.Bridge
{
    public class TimeoutEventArgs : EventArgs
    {
        public TimeoutSource Source { get; set; }

        public int Count { get; set; }

        public TimeSpan TotalDuration { get; set; }

        public bool Continue { get; set; }
    }
}
