/*
 * Tests the Java-style drawing and collection helpers in JavaSubstitutes. A small red-and-blue PNG
 * is written beside the test assembly and drawn or loaded into bitmaps, and the raw pixel arrays
 * are compared with the expected values. Pixels that nothing draws read as 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using JavaSubstitutes;
using Xunit;

public class JavaSubstitutesTests
{
    /// <summary>
    /// ARGB ints as WriteableBitmap.Pixels holds them; unchecked lets constants above int.MaxValue
    /// wrap to negative ints.
    /// </summary>
    const int Red = unchecked((int)0xFFFF0000), Blue = unchecked((int)0xFF0000FF), Black = unchecked((int)0xFF000000);

    // A 4 x 2 PNG, red on its left half and blue on its right.
    static Uri Png()
    {
        using (var b = new System.Drawing.Bitmap(4, 2))
        {
            for (int i = 0; i < 8; i++) b.SetPixel(i % 4, i / 4, i % 4 < 2 ? System.Drawing.Color.Red : System.Drawing.Color.Blue);
            b.Save(AppDomain.CurrentDomain.BaseDirectory + "/test.png");
        }
        return new Uri("test.png", UriKind.Relative);
    }

    [Fact]
    public void DrawImageDrawsAtItsPlaceMirrorsForANegativeWidthAndCropsOffTheEdge()
    {
        var bmp = new WriteableBitmap(6, 6);
        var img = new Image { Source = new BitmapImage { UriSource = Png() } };
        bmp.drawImage(img, 2, 0);
        // Width -4 mirrors the image into x 0 to 3 of rows 2 and 3, blue on the left.
        bmp.drawImage(img, 0, 2, -4, 2);
        // At x -2 the red half falls off the left edge, leaving blue at x 0 and 1 of rows 4 and 5.
        bmp.drawImage(img, -2, 4, 4, 2);
        int[] row = { 0, 0, Red, Red, Blue, Blue }, mirrored = { Blue, Blue, Red, Red, 0, 0 }, cropped = { Blue, Blue, 0, 0, 0, 0 };
        Assert.Equal(row.Concat(row).Concat(mirrored).Concat(mirrored).Concat(cropped).Concat(cropped), bmp.Pixels);
    }

    [Fact]
    public void FillPolygonFillsTheInsideOnly()
    {
        var bmp = new WriteableBitmap(10, 10);
        bmp.fillPolygon(new[] { 2, 8, 8, 5, 2 }, new[] { 2, 2, 8, 5, 8 }, 5, Colors.Black);
        // Indices are y * 10 + x: 33 (3, 3) and 77 (7, 7) are inside, 75 (5, 7) lies in the notch
        // below the vertex (5, 5), and 0 and 99 are corners outside.
        Assert.Equal(new[] { Black, Black, 0, 0, 0 }, new[] { 33, 77, 75, 0, 99 }.Select(i => bmp.Pixels[i]));
    }

    [Fact]
    public void LoadWriteableBitmapDeliversTheImageAtItsSize()
    {
        var canvas = new Canvas();
        WriteableBitmap loaded = null;
        JavaSubstitutes.WriteableBitmapExtensions.LoadWriteableBitmap(Png(), 4, 2, canvas, null, null, null, (state, bmp) => loaded = bmp);
        // Pumps the dispatcher once so the load callback runs before loaded is read.
        Deployment.Current.Dispatcher.Run(TimeSpan.Zero);
        Assert.Equal(new[] { Red, Red, Blue, Blue, Red, Red, Blue, Blue }, loaded.Pixels);
        Assert.Empty(canvas.Children);
    }

    [Fact]
    public void AddAllInsertsInOrderAndRemoveAllButTypeKeepsThatType()
    {
        var list = new List<int> { 1, 4 };
        // Inserts at index 1, ahead of the 4.
        list.addAll(1, new List<int> { 2, 3 });
        Assert.Equal(new[] { 1, 2, 3, 4 }, list);

        var sound = new MediaElement();
        var canvas = new Canvas { Children = { new Image(), sound, new Canvas() } };
        // Every child that is not a MediaElement goes, the nested Canvas included.
        canvas.Children.RemoveAllButType(typeof(MediaElement));
        Assert.Equal(new[] { sound }, canvas.Children);
    }
}
