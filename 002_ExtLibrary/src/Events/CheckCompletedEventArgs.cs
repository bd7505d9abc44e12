using System;

namespace ExtLibrary.Events
{
    /// <summary>
    /// Arguments for GUI validate check completed.
    /// </summary>
    public class CheckCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Both flags are set only in the constructor, so the arguments cannot change after the
        /// event is raised.
        /// </summary>
        private readonly bool cancelled;
        private readonly bool found;

        /// <summary>
        /// Gets a value indicating whether check operation was cancelled.
        /// </summary>
        public bool Cancelled
        {
            get { return cancelled; }
        }

        /// <summary>
        /// Gets a value indicating whether check operation has found any items to update.
        /// </summary>
        public bool Found
        {
            get { return found; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="cancelled">if set to <c>true</c> check process have been cancelled.</param>
        /// <param name="found">The found - true or new items has been found, false no new items.</param>
        public CheckCompletedEventArgs(bool cancelled, bool found)
        {
            this.cancelled = cancelled;
            this.found = found;
        }
    }
}
