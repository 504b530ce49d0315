/*
 * Draws Image elements by rendering them into temporary bitmaps and blitting those unscaled at an
 * offset. It also loads a bitmap from a URI by waiting for an Image on a Canvas to finish layout,
 * and it wraps rectangle, polygon and region-shift drawing. The cropping drawImage passes its
 * result to the bitmap-to-bitmap overload. LoadWriteableBitmap uses the Image overload. Invalidate
 * calls surround drawing so that rendered pixels are flushed before they are copied.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JavaSubstitutes {
    public static class WriteableBitmapExtensions {
        /// <summary>
        /// Returns a new, unconnected Graphics on each call.
        /// </summary>
        public static Graphics getGraphics(this WriteableBitmap wbmp) {
            return new Graphics();
        }

        /// <summary>
        /// Source must be a BitmapImage, or the cast gives null and reading UriSource throws.
        /// </summary>
        public static void drawImage(this WriteableBitmap dest, Image sourceImg, double destX, double destY) {
            dest.Invalidate();

            if ((sourceImg.Source as BitmapImage).UriSource.ToString()
                .IndexOf("worldmap042", StringComparison.OrdinalIgnoreCase) > 0) {
                Console.Write("got it");
            }
            // The temporary size is the Image's laid-out ActualWidth/ActualHeight, truncated to
            // whole pixels.
            WriteableBitmap tmp = new WriteableBitmap((int)sourceImg.ActualWidth, (int)sourceImg.ActualHeight);
            tmp.Render(sourceImg, null);
            // Invalidate after Render flushes the rendered element into the pixels that Blit
            // reads.
            tmp.Invalidate();
            // Equal-sized source and destination rectangles copy the image without scaling.
            dest.Blit(new Rect(destX, destY, sourceImg.ActualWidth, sourceImg.ActualHeight), tmp,
                new Rect(0, 0, sourceImg.ActualWidth, sourceImg.ActualHeight));
            dest.Invalidate();
        }

        /// <summary>
        /// Copies all of bmpToDraw with its top-left corner at (x, y); the cropping overload ends
        /// here.
        /// </summary>
        public static void drawImage(this WriteableBitmap wbmp, WriteableBitmap bmpToDraw, double x, double y) {
            wbmp.Invalidate();
            bmpToDraw.Invalidate();
            wbmp.Blit(new Rect(x, y, bmpToDraw.PixelWidth, bmpToDraw.PixelHeight),
                bmpToDraw, new Rect(0, 0, bmpToDraw.PixelWidth, bmpToDraw.PixelHeight));
            wbmp.Invalidate();
        }

        /// <summary>
        /// A negative width or height mirrors img about its centre, and any part left of or above
        /// the origin is cropped before drawing.
        /// </summary>
        public static void drawImage(this WriteableBitmap wbmp, Image img, int x, int y, int width, int height) {
            wbmp.Invalidate();
            ScaleTransform st = null;
            // Example: a width of -32 on a 32-wide image sets ScaleX -1 around CenterX 16, and
            // width becomes 32.
            if (width < 0 || height < 0) {
                st = new ScaleTransform {CenterX = img.ActualWidth / 2, CenterY = img.ActualHeight / 2};
                if (width < 0) {
                    st.ScaleX = -1;
                    width *= -1;
                }

                if (height < 0) {
                    st.ScaleY = -1;
                    height *= -1;
                }
            }

            int cropX = 0, cropY = 0;
            // Example: x -5 and width 32 give width 27, cropX 5 and x 0, so five columns are
            // dropped.
            if (x < 0 || y < 0) {
                if (x < 0) {
                    width += x; //x is negativ so it will actually subtract
                    cropX = -x;
                    x = 0;
                }

                if (y < 0) {
                    height += y; //y is negativ so it will actually subtract
                    cropY = -y;
                    y = 0;
                }
            }
            WriteableBitmap tmp = new WriteableBitmap((int)img.ActualWidth, (int)img.ActualHeight);
            // Mirroring happens during Render, so the crop removes columns from the
            // already-flipped pixels.
            tmp.Render(img, st);
            tmp = tmp.Crop(cropX, cropY, width, height);
            tmp.Invalidate();
            wbmp.drawImage(tmp, x, y);
            tmp.Invalidate();
        }

        private static void OnFailed(object sender, ExceptionRoutedEventArgs args) {
            // Puts the load error's exception text into the message of a plain Exception.
            throw new Exception("Couldn't load image: " + args.ErrorException);
        }

        /// <summary>
        /// Returns at once. Later, loaded receives state and a sourceWidth x sourceHeight bitmap
        /// with the image drawn at (0, 0).
        /// </summary>
        public static void LoadWriteableBitmap(Uri source, double sourceWidth, double sourceHeight, Canvas layoutRoot,
            object state, EventHandler<RoutedEventArgs> onOpened, EventHandler<ExceptionRoutedEventArgs> onFailed,
            WriteableBitmapLoaded loaded)
        {
            // CreateOptions None turns off delayed creation, so loading starts when UriSource is
            // set.
            BitmapImage bitmapImage = new BitmapImage {
                CreateOptions = BitmapCreateOptions.None,
                UriSource = source,
            };

            // The caller's handlers watch the BitmapImage, while the Image's own failure only
            // writes debug output.
            bitmapImage.ImageOpened += onOpened;
            bitmapImage.ImageFailed += onFailed;

            var img = new Image {Visibility = Visibility.Visible};
            WriteableBitmap bmp;
            img.ImageFailed += (sender, args) => {
                Debug.WriteLine("failed");
            };

            // Drawing waits for SizeChanged because drawImage needs nonzero
            // ActualWidth/ActualHeight, which exist only after layout.
            img.SizeChanged += (sender, args) => {
                // The size comes from the caller's arguments, not from the loaded image.
                bmp = new WriteableBitmap((int)sourceWidth, (int)sourceHeight);
                bmp.drawImage(img, 0, 0);
                bmp.Invalidate();
                // Removed before loaded runs, so the Canvas keeps no element from this load.
                layoutRoot.Children.Remove(img);
                loaded(state, bmp);
            };
            img.Source = bitmapImage;
            // Without joining the visual tree the Image is never laid out, and loaded would not be
            // called.
            layoutRoot.Children.Add(img);
            
        }

        /// <summary>
        /// Callback that receives the caller's state object and the finished bitmap.
        /// </summary>
        public delegate void WriteableBitmapLoaded(object state, WriteableBitmap bmp);

        /// <summary>
        /// Moves a region: copies the width x height area at (x, y), clears the bitmap, then draws
        /// the copy at absolute (xCamD, yCamD).
        /// </summary>
        public static void copyAndMoveArea(this WriteableBitmap wbmp, int x, int y,
            int width, int height, int xCamD, int yCamD) {
            // Crop must run before Clear, which erases the pixels it reads.
            WriteableBitmap tmpBmp = wbmp.Crop(x, y, width, height);
            wbmp.Clear();
            wbmp.drawImage(tmpBmp, xCamD, yCamD);
        }

        public static void clearRect(this WriteableBitmap wbmp, int x, int y,
            int width, int height) {
            // FillRectangle takes corners, so x 10 with width 5 gives x2 15.
            wbmp.FillRectangle(x, y, x + width, y + height, Colors.Transparent);
        }

        public static void fillRect(this WriteableBitmap wbmp, int x, int y, int width, int height, Color color) {
            // Same corner conversion as clearRect, filled with the given color.
            wbmp.FillRectangle(x, y, x + width, y + height, color);
        }

        public static void setColor(this WriteableBitmap wbmp, Color color) {
        }

        public static void translate(this WriteableBitmap wbmp, int xCam, int yCam) {
        }

        /// <summary>
        ///     pointsX and pointsY must hold at least length entries
        /// </summary>
        public static void fillPolygon(this WriteableBitmap wbmp, int[] pointsX, int[] pointsY, int length,
            Color color) {
            // The array holds x,y pairs and repeats the first point to close the outline:
            // (0,0),(4,0),(0,3) becomes 0,0,4,0,0,3,0,0.
            int[] points = new int[(length + 1) * 2];
            for (int i = 0; i < length; i++) {
                points[2 * i] = pointsX[i];
                points[2 * i + 1] = pointsY[i];
            }

            // Even with length 0, pointsX[0] and pointsY[0] must exist.
            points[2 * length] = pointsX[0];
            points[2 * length + 1] = pointsY[0];

            wbmp.FillPolygon(points, color);
        }
    }
}
