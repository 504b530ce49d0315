// Stands in for Silverlight's System.Windows.Media.Imaging: bitmaps of premultiplied ARGB pixels.
using System.IO;
using System.Windows.Controls;

namespace System.Windows.Media.Imaging {
    public class BitmapSource : ImageSource {
        public int PixelWidth, PixelHeight;
        public int[] Pixels;
    }

    public enum BitmapCreateOptions { None }

    public class BitmapImage : BitmapSource {
        private Uri uriSource;

        public BitmapCreateOptions CreateOptions { get; set; }
        public event EventHandler<RoutedEventArgs> ImageOpened;
        public event EventHandler<ExceptionRoutedEventArgs> ImageFailed;

        // Loads the file from the application's folder; ImageOpened or ImageFailed follows.
        public Uri UriSource {
            get { return uriSource; }
            set {
                uriSource = value;
                try {
                    using (var bitmap = new System.Drawing.Bitmap(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value.OriginalString))) {
                        PixelWidth = bitmap.Width;
                        PixelHeight = bitmap.Height;
                        Pixels = new int[PixelWidth * PixelHeight];
                        for (int i = 0; i < Pixels.Length; i++) {
                            System.Drawing.Color c = bitmap.GetPixel(i % PixelWidth, i / PixelWidth);
                            Pixels[i] = WriteableBitmap.ToPixel(Color.FromArgb(c.A, c.R, c.G, c.B));
                        }
                    }
                    Dispatcher.BeginInvoke(() => ImageOpened?.Invoke(this, new RoutedEventArgs()));
                } catch (Exception e) {
                    Dispatcher.BeginInvoke(() => ImageFailed?.Invoke(this, new ExceptionRoutedEventArgs {ErrorException = e}));
                }
            }
        }
    }

    public class WriteableBitmap : BitmapSource {
        public WriteableBitmap(int width, int height) {
            PixelWidth = width;
            PixelHeight = height;
            Pixels = new int[width * height];
        }

        /// <summary>
        /// Does nothing here, unlike Silverlight, where it requests a redraw of the bitmap; the
        /// host instead copies Pixels out on every timer tick.
        /// </summary>
        public void Invalidate() {
        }

        // Draws an Image's bitmap, and what a control or panel holds, scaled about the transform's center.
        public void Render(UIElement element, Transform transform) {
            var source = (element as Image)?.Source as BitmapSource;
            var scale = transform as ScaleTransform ?? new ScaleTransform();
            if (source != null) {
                Draw(source, new Rect(0, 0, source.PixelWidth, source.PixelHeight), (int)(scale.CenterX * (1 - scale.ScaleX)),
                    (int)(scale.CenterY * (1 - scale.ScaleY)), scale.ScaleX < 0, scale.ScaleY < 0);
            }
            foreach (UIElement child in element.VisualChildren) {
                Render(child, transform);
            }
        }

        internal void Draw(BitmapSource source, Rect region, int x, int y, bool mirrorX, bool mirrorY) {
            for (int i = 0; i < (int)region.Width * (int)region.Height; i++) {
                int dx = i % (int)region.Width, dy = i / (int)region.Width;
                int sourceX = (int)region.X + dx, sourceY = (int)region.Y + dy;
                if (sourceX >= 0 && sourceY >= 0 && sourceX < source.PixelWidth && sourceY < source.PixelHeight) {
                    Blend(mirrorX ? x - 1 - dx : x + dx, mirrorY ? y - 1 - dy : y + dy, source.Pixels[sourceY * source.PixelWidth + sourceX]);
                }
            }
        }

        internal static int ToPixel(Color color) {
            return color.A << 24 | color.R * color.A / 255 << 16 | color.G * color.A / 255 << 8 | color.B * color.A / 255;
        }

        internal void Blend(int x, int y, int pixel) {
            if (x < 0 || y < 0 || x >= PixelWidth || y >= PixelHeight) {
                return;
            }
            int i = y * PixelWidth + x, under = Pixels[i], rest = 255 - (pixel >> 24 & 255), blended = 0;
            for (int shift = 0; shift < 32; shift += 8) {
                blended |= ((pixel >> shift & 255) + (under >> shift & 255) * rest / 255) << shift;
            }
            Pixels[i] = blended;
        }
    }
}
