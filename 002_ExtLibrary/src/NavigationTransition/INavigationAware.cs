namespace ExtLibrary.NavigationTransition
{
    /// <summary>
    /// A transition that is told the direction of the navigation before it runs.
    /// </summary>
    public interface INavigationAware
    {
        void GoForward();
        void GoBackward();
    }
}
