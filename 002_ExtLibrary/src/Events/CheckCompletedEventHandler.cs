namespace ExtLibrary.Events
{
    /// <summary>
    /// Represents the method that handles the end of an updates check.
    /// </summary>
    /// <param name="sender">The updater that made the check.</param>
    /// <param name="e">Whether the check was cancelled and whether it found an update.</param>
    public delegate void CheckCompletedEventHandler(object sender, CheckCompletedEventArgs e);
}
