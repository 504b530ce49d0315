/*
 * Hosts the game as one control. start creates the frame bitmap and shows it, begins the title
 * scene, and starts a timer that ticks and renders whichever scene is current into that bitmap.
 * startLevel swaps in a new level scene, and LevelScene calls back on death or exit. toggleKey
 * records presses in the shared Scene.keys, which Mario reads.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using JavaSubstitutes;
using Sprites;

namespace infiniteMarioDotNet
{
    public class MarioComponent : UserControl
    {
        public const int TICKS_PER_SECOND = 24;

        private int width, height;
        private WriteableBitmap image;
        public Scene scene;
        private Random random = new Random();

        public MarioComponent(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public void start(Canvas layoutRoot)
        {
            image = new GraphicsConfiguration(layoutRoot).createCompatibleImage(width, height, Transparency.BITMASK);
            Content = new Image { Source = image };
            scene = new TitleScene();
            scene.init();

            // 1/24 s, about 41.7 ms per tick.
            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1.0 / TICKS_PER_SECOND) };
            timer.Tick += delegate
            {
                scene.tick();
                scene.render(image);
                image.Invalidate();
            };
            timer.Start();
        }

        public void toggleKey(Key key, bool isPressed)
        {
            if (key == Key.Left) Scene.keys[Mario.KEY_LEFT] = isPressed;
            if (key == Key.Right) Scene.keys[Mario.KEY_RIGHT] = isPressed;
            if (key == Key.A) Scene.keys[Mario.KEY_SPEED] = isPressed;
            if (key == Key.S) Scene.keys[Mario.KEY_JUMP] = isPressed;
        }

        public void ShowStartGameScene()
        {
            // Each new game gets a fresh seed, while a restart after death passes the old seed
            // back to startLevel.
            startLevel(random.Next());
        }

        public void startLevel(int seed)
        {
            scene = new LevelScene(this, seed);
            scene.init();
        }
    }
}
