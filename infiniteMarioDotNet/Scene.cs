/*
 * Base for the screens the component drives; it holds the key states shared by every scene and
 * draws the scrolling background.
 */
using System.Windows.Media.Imaging;
using JavaSubstitutes;

namespace infiniteMarioDotNet
{
    public abstract class Scene
    {
        public static bool[] keys = new bool[16];

        public virtual void init()
        {
        }

        public abstract void tick();

        public abstract void render(WriteableBitmap og);

        // The background, 8 columns of Art.bg repeated, seen from xCam.
        protected static void renderBg(WriteableBitmap og, int xCam)
        {
            // Columns are 32 pixels wide and wrap every 8: with xCam 300, columns 9 to 19 are
            // drawn, and column 9 uses Art.bg[1, y].
            for (int x = xCam / 32; x <= (xCam + 320) / 32; x++)
            {
                for (int y = 0; y < 8; y++)
                {
                    og.drawImage(Art.bg[x % 8, y], x * 32 - xCam, y * 32);
                }
            }
        }
    }
}
