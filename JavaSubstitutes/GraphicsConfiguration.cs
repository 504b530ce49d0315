/*
 * Keeps a layout Canvas and makes blank WriteableBitmaps of a given size; createCompatibleImage
 * does not read its third argument.
 */
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace JavaSubstitutes {
    public class GraphicsConfiguration {
        public readonly Canvas LayoutRoot;

        public GraphicsConfiguration(Canvas layoutRoot) {
            this.LayoutRoot = layoutRoot;
        }

        public WriteableBitmap createCompatibleImage(int width, int height, object ignored) {
            return new WriteableBitmap(width, height);
        }

    }
}
