/*
 * Runs the imageSplitter program's entry point in-process, each time in a fresh temporary
 * directory with console output captured and one newline as input, then checks what it prints and
 * which files it writes. Parallel runs are disabled because the current directory and the console
 * streams are process-wide.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ImageSplitterTests
{
    static string Split(params string[] args)
    {
        Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName);
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader("\n"));
        Assembly.Load("imageSplitter").EntryPoint.Invoke(null, new object[] { args });
        return output.ToString();
    }

    [Fact]
    public void CutsTheSheetIntoTilesInRowOrder()
    {
        Color[] colors = { Color.Red, Color.Lime, Color.Blue, Color.White, Color.Black, Color.Yellow };
        string sheet = Path.GetTempPath() + "sheet.png";
        using (var b = new Bitmap(24, 16))
        {
            // Pixel i takes the colour of its 8 x 8 tile: i % 24 / 8 is the tile column and i /
            // 192 the tile row (192 = 24 * 8), e.g. (17, 9) is i 233, giving 2 + 1 * 3 = 5,
            // Yellow.
            for (int i = 0; i < 24 * 16; i++) b.SetPixel(i % 24, i / 24, colors[i % 24 / 8 + i / 192 * 3]);
            b.Save(sheet);
        }
        Assert.Equal("done", Split(sheet, "8", "8").Trim());
        Assert.Equal(6, Directory.GetFiles(".").Length);
        // Tiles are named sheet000 to sheet005 in row order; (7, 7) is each tile's bottom-right
        // pixel.
        for (int i = 0; i < 6; i++)
            using (var tile = new Bitmap("sheet00" + i + ".png"))
                Assert.Equal(colors[i].ToArgb(), tile.GetPixel(7, 7).ToArgb());
    }

    [Theory]
    [InlineData("sheet.png", "8")]
    [InlineData("/?", "8", "8")]
    [InlineData("sheet.png", "x", "8")]
    public void BadArgumentsPrintTheUsageAndWriteNothing(params string[] args)
    {
        Assert.StartsWith("Usage:", Split(args));
        Assert.Empty(Directory.GetFiles("."));
    }
}
