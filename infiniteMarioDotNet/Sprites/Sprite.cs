/*
 * Base for drawn objects. render draws frame xPic from the sheet's first row, shifted by xPicO,
 * yPicO and world.xCam, and passes width -32 when xFlipPic is set.
 */
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using infiniteMarioDotNet;
using JavaSubstitutes;

namespace Sprites
{
    public class Sprite
    {
        public LevelScene world;
        public float x, y;
        public float xa, ya;
        public Image[,] sheet;
        public int xPic, xPicO, yPicO;
        public bool xFlipPic;

        public virtual void tick()
        {
        }

        public void render(WriteableBitmap og)
        {
            og.drawImage(sheet[xPic, 0], (int)x - xPicO - world.xCam, (int)y - yPicO, xFlipPic ? -32 : 32, 32);
        }
    }
}
