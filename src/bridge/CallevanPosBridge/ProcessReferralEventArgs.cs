/*
 * Lets a handler supply the authorisation code for a referral; empty means refused.
 */
using System;

namespace Callevan.Pos.Bridge
{
    public class ProcessReferralEventArgs : EventArgs
    {
        public string AuthorisationCode { get; set; }
    }
}
