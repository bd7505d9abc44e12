/*
 * Lets navigation pick the FluidKit flip direction: forward flips left to right, backward flips
 * right to left.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using FluidKit.Controls;

namespace ExtLibrary.NavigationTransition
{
    /// <summary>
    /// Flip transition from FluidKit library for navigation
    /// </summary>
    public class NavigationFlipTransition : FlipTransition, INavigationAware
    {
        public void GoForward()
        {
            // Each call only switches the direction; the next flip uses whichever direction was
            // set last.
            this.Rotation = Direction.LeftToRight;
        }
        public void GoBackward()
        {
            this.Rotation = Direction.RightToLeft;
        }
    }
}
