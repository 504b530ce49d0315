/*
 * Cuts an image file into a grid of fixed-size tiles and saves each tile as a numbered PNG. Main
 * checks the arguments, then walks the source row by row, left to right, copying each region into
 * a fresh bitmap. Bad arguments print the usage text instead.
 */
using System;
using System.Drawing;

namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            int width = 0, height = 0;
            // Short-circuiting means the sizes are parsed only when at least three arguments
            // exist. A first argument of "/?" shows the usage text.
            bool validArguments = args.Length >= 3 && args[0] != "/?" && int.TryParse(args[1], out width) && int.TryParse(args[2], out height);
            if (!validArguments)
            {
                HandleBadArguments();
                return;
            }
            // The directory is dropped, so tiles are written to the current working directory.
            string fileName = System.IO.Path.GetFileNameWithoutExtension(args[0]);
            Bitmap source = new Bitmap(args[0]);
            int counter = 0;
            for (int y = 0; y < source.Height; y += height)
            {
                for (int x = 0; x < source.Width; x += width)
                {
                    using (Bitmap b = new Bitmap(width, height))
                    using (Graphics g = Graphics.FromImage(b))
                    {
                        // Edge tiles can run past the source. For a 100-pixel-wide image and width
                        // 40, the tile at x=80 holds 20 image pixels, and the rest stays
                        // transparent.
                        g.DrawImage(source, new Rectangle(0, 0, width, height), new Rectangle(x, y, width, height), GraphicsUnit.Pixel);
                        // The counter is zero-padded to three digits (tile 7 becomes "007"). From
                        // 1000 upward the names grow longer.
                        b.Save(fileName + counter.ToString("000") + ".png", System.Drawing.Imaging.ImageFormat.Png);
                    }
                    counter++;
                }
            }
            Console.WriteLine("done");
            // This keeps the console open until Enter is pressed.
            Console.ReadLine();
        }

        static void HandleBadArguments()
        {
            Console.WriteLine("Usage:");
            Console.WriteLine("imageSplitter fileName width height");
            Console.WriteLine();
            Console.WriteLine("where width is the integer width in pixels of the split images, and height is the number of pixels high");
        }
    }
}
