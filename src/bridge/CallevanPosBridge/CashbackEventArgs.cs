/*
 * Offers a cashback amount; a handler sets Continue to accept or refuse it.
 */
using System;

namespace Callevan.Pos.Bridge
{
    public class CashbackEventArgs : EventArgs
    {
        public int Amount { get; set; }

        public bool Continue { get; set; }
    }
}
