namespace ExtLibrary.DataGridExtension
{
    /// <summary>
    /// An object subscribed to events that it can leave again.
    /// </summary>
    public interface ISubscriber
    {
        void Unsubscribe();
    }
}
