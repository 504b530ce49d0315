// Stands in for the WriteableBitmapEx library: the extension methods that JavaSubstitutes calls.
using System.Collections.Generic;

namespace System.Windows.Media.Imaging {
    public static class WriteableBitmapExtensions {
        public static void Clear(this WriteableBitmap bmp) {
            Array.Clear(bmp.Pixels, 0, bmp.Pixels.Length);
        }

        public static WriteableBitmap Crop(this WriteableBitmap bmp, int x, int y, int width, int height) {
            var result = new WriteableBitmap(Math.Max(width, 0), Math.Max(height, 0));
            result.Blit(new Rect(0, 0, width, height), bmp, new Rect(x, y, width, height));
            return result;
        }

        /// <summary>
        /// Only destRect's corner is used, so unlike WriteableBitmapEx this never stretches
        /// sourceRect to fit destRect.
        /// </summary>
        public static void Blit(this WriteableBitmap bmp, Rect destRect, WriteableBitmap source, Rect sourceRect) {
            bmp.Draw(source, sourceRect, (int)destRect.X, (int)destRect.Y, false, false);
        }

        // Fills from (x1, y1) up to, not including, (x2, y2).
        public static void FillRectangle(this WriteableBitmap bmp, int x1, int y1, int x2, int y2, Color color) {
            int pixel = WriteableBitmap.ToPixel(color);
            for (int y = Math.Max(y1, 0); y < Math.Min(y2, bmp.PixelHeight); y++) {
                for (int x = Math.Max(x1, 0); x < Math.Min(x2, bmp.PixelWidth); x++) {
                    bmp.Pixels[y * bmp.PixelWidth + x] = pixel;
                }
            }
        }

        // Fills each row between pairs of the closed polygon's crossings (points as x, y pairs).
        public static void FillPolygon(this WriteableBitmap bmp, int[] points, Color color) {
            for (int y = 0; y < bmp.PixelHeight; y++) {
                var crossings = new List<int>();
                for (int i = 0; i + 3 < points.Length; i += 2) {
                    int x1 = points[i], y1 = points[i + 1], x2 = points[i + 2], y2 = points[i + 3];
                    if (y1 <= y && y < y2 || y2 <= y && y < y1) {
                        crossings.Add(x1 + (y - y1) * (x2 - x1) / (y2 - y1));
                    }
                }
                crossings.Sort();
                for (int i = 0; i + 1 < crossings.Count; i += 2) {
                    bmp.FillRectangle(crossings[i], y, crossings[i + 1], y + 1, color);
                }
            }
        }
    }
}
