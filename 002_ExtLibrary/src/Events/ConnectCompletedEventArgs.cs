/*
 * Carries a connect outcome over AsyncCompletedEventArgs, with the user state fixed to null and
 * hidden from designers and IntelliSense.
 */
using System;
using System.ComponentModel;

namespace ExtLibrary.Events
{
    public class ConnectCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly bool connected;
        public bool Connected
        {
            get
            {
                // Throws if Error is set or the operation was cancelled, so a failed connect never
                // reads as false.
                RaiseExceptionIfNecessary();
                return this.connected;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new object UserState
        {
            get { return base.UserState; }
        }

        public ConnectCompletedEventArgs(bool connected, Exception error, bool cancelled)
            : base(error, cancelled, null)
        {
            this.connected = connected;
        }
    }
}
