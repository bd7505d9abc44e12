// Stand-in for FluidKit's FlipTransition, which no package registry serves. It holds only what
// ExtLibrary's NavigationFlipTransition uses: the Rotation direction of the flip. It animates
// nothing; the real library renders the 3D flip.
namespace FluidKit.Controls
{
    /// <summary>
    /// Direction in which a flip transition turns the page.
    /// </summary>
    public enum Direction
    {
        LeftToRight,
        RightToLeft
    }

    /// <summary>
    /// Page transition that flips from the old content to the new one.
    /// </summary>
    public class FlipTransition
    {
        /// <summary>
        /// Gets or sets the direction of the flip.
        /// </summary>
        public Direction Rotation { get; set; }
    }
}
