/*
 * Rotates the page's root layout when the device orientation changes, leaving it upright in left
 * landscape and turning it half a circle in every other orientation, portrait included.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Controls;

namespace e_led_me
{
    public partial class Page1 : PhoneApplicationPage
    {

        ////////////////////
        // orientation
        ////////////////////
        private void Page1_OrientationChanged(object sender, OrientationChangedEventArgs e)
        {
            RotateTransform aRot = new RotateTransform();

            if (PageOrientation.LandscapeLeft == this.Orientation)
            {
                aRot.Angle = 0;
            }
            else
            {
                aRot.Angle = 180;
            }

            // A fresh transform replaces the previous one on each change, so the angles never add
            // up across repeated rotations.
            this.LayoutRoot.RenderTransform = aRot;
        }
    }
}
