/*
 * Loads the game's pictures and sounds into static tables that scenes and sprites read later:
 * three tile sheets, each cut into a two-index array of Images, and two sound samples. Each bitmap
 * adds one to a pending count, and its ImageOpened takes one off, so FinishedInitializing turns
 * true when the count is back at zero. A failed image throws from its handler instead. init has to
 * run before anything draws from these arrays or plays a sample.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using JavaSubstitutes;
using Sonar;

namespace infiniteMarioDotNet
{
    public static class Art
    {
        public const int SAMPLE_MARIO_JUMP = 0;
        public const int SAMPLE_MARIO_DEATH = 1;

        public static Image[,] fireMario;
        public static Image[,] bg;
        public static Image[,] level;
        public static SonarSoundEngine sound;
        public static MediaElement[] samples = new MediaElement[2];
        public static bool FinishedInitializing;
        private static int loading;

        public static void init(GraphicsConfiguration gc, SonarSoundEngine sound)
        {
            FinishedInitializing = false;
            fireMario = cutImage("firemariosheet", 8, 1);
            bg = cutImage("bgsheet", 8, 10);
            level = cutImage("mapsheet", 16, 16);

            Art.sound = sound;
            if (sound != null)
            {
                samples[SAMPLE_MARIO_JUMP] = sound.loadSample("Resources/snd/jump.wav");
                samples[SAMPLE_MARIO_DEATH] = sound.loadSample("Resources/snd/death.wav");
                // Silverlight plays a MediaElement only once it is in the visual tree, so the
                // samples join gc.LayoutRoot's children.
                gc.LayoutRoot.Children.AddRange(samples);
            }
        }

        // The tiles that imageSplitter cut from the sheet, <sheet><NNN>.png in row order.
        private static Image[,] cutImage(string sheet, int xTiles, int yTiles)
        {
            Image[,] images = new Image[xTiles, yTiles];
            for (int y = 0; y < yTiles; y++)
            {
                for (int x = 0; x < xTiles; x++)
                {
                    // Tiles are numbered across each row: in the 8-wide bgsheet, tile (3, 2) is 3
                    // + 2 * 8 = 19, which is file Resources/bgsheet019.png.
                    string name = "Resources/" + sheet + (x + y * xTiles).ToString("000") + ".png";
                    BitmapImage bitmap = new BitmapImage { UriSource = new Uri(name, UriKind.Relative) };
                    loading++;
                    bitmap.ImageOpened += delegate { FinishedInitializing = --loading == 0; };
                    bitmap.ImageFailed += delegate { throw new Exception("Couldn't load image: " + name); };
                    images[x, y] = new Image { Source = bitmap };
                }
            }
            return images;
        }
    }
}
