/*
 * Carries the bytes of a finished transfer as a typed byte array over RunWorkerCompletedEventArgs.
 */
using System;
using System.ComponentModel;

namespace ExtLibrary.Events
{
    public class TransferCompletedEventArgs : RunWorkerCompletedEventArgs
    {
        private readonly byte[] result;
        public new byte[] Result
        {
            get
            {
                // Throws on error or cancellation, matching the base Result property, before any
                // bytes are returned.
                RaiseExceptionIfNecessary();
                return this.result;
            }
        }

        public TransferCompletedEventArgs(byte[] result, Exception error, bool cancelled)
            : base(result, error, cancelled)
        {
            this.result = result;
        }
    }
}
