/*
 * Returns an Image's laid-out ActualWidth and ActualHeight, which are zero before layout; the
 * observer argument is not read.
 */
using System.Windows.Controls;

namespace JavaSubstitutes {
    public static class ImageExtensions {
        public static double getWidth(this Image img, object observer) {
            return img.ActualWidth;
        }

        public static double getHeight(this Image img, object observer) {
            return img.ActualHeight;
        }

    }
}
