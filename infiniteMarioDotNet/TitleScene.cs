/*
 * Only scrolls the background, one pixel every two ticks, since renderBg gets tickCount / 2.
 */
using System.Windows.Media.Imaging;

namespace infiniteMarioDotNet
{
    public class TitleScene : Scene
    {
        private int tickCount;

        public override void tick()
        {
            tickCount++;
        }

        public override void render(WriteableBitmap og)
        {
            renderBg(og, tickCount / 2);
        }
    }
}
