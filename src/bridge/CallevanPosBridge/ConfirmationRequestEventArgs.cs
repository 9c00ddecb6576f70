/*
 * Asks handlers to confirm a step; they set Continue to approve.
 */
using System;

namespace Callevan.Pos.Bridge
{
    public class ConfirmationRequestEventArgs : EventArgs
    {
        public ConfirmationType ConfirmationType { get; set; }

        public bool Continue { get; set; }
    }
}
