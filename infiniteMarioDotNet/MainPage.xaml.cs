/*
 * Hosts the game: on load it initializes Art with a graphics configuration over LayoutRoot and a
 * Sonar sound engine, adds a 320×240 MarioComponent, and polls every 200 ms until Art reports it
 * has finished initializing before starting the component. Key down and up on LayoutRoot reach the
 * component as pressed or released, and a left click asks it to show the start-game scene. The
 * other button handlers are test paths that re-initialize Art, call RemoveAllButType on
 * LayoutRoot's children, and draw sprites, a blackout or background tiles into a WriteableBitmap
 * shown in a new Image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Sprites;
using JavaSubstitutes;
using System.Windows.Threading;
using Sonar;
using System.Diagnostics;

namespace infiniteMarioDotNet
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Set by StartMario; the key and mouse handlers use it, so they rely on StartMario having
        /// run from the Loaded handler.
        /// </summary>
        private MarioComponent mario;
        /// <summary>
        /// Shared polling timer for StartMario, separate from the local timers that the test
        /// methods create.
        /// </summary>
        DispatcherTimer dt = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(200) };

        public MainPage()
        {
            InitializeComponent();
        }



        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            StartMario();
        }

        private void StartMario()
        {
            // Each call attaches one more Tick handler to this shared timer and replaces mario, so
            // a second call through Button_Click_3 leaves two handlers on it.
            dt.Tick += delegate
            {
                if (Art.FinishedInitializing)
                {
                    dt.Stop();
                    // mario.start runs only once Art.FinishedInitializing is true, after which the
                    // timer is stopped so this branch is not reached again on later ticks.
                    mario.start(LayoutRoot);
                }
            };

            GraphicsConfiguration gc = new GraphicsConfiguration(LayoutRoot);
            SonarSoundEngine sse = new SonarSoundEngine();
            Art.init(gc, sse);

            mario = new MarioComponent(320, 240);
            LayoutRoot.Children.Add(mario);
            dt.Start();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            testAnimateMario();
        }

        private void testAnimateMario()
        {
            GraphicsConfiguration gc = new GraphicsConfiguration(LayoutRoot);
            Art.init(gc, null);
            LayoutRoot.Children.RemoveAllButType(typeof(MediaElement));

            Image img = new Image();
            LayoutRoot.Children.Add(img);

            WriteableBitmap bmp = new WriteableBitmap(32, 32);

            int i = 0;
            // This local timer shadows the field and is never stopped, so the animation keeps
            // looping for the life of the page.
            DispatcherTimer dt = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(150) };
            dt.Tick += delegate
            {
                bmp.Clear();

                bmp.Render(Art.fireMario[i, 0], null);
                bmp.Invalidate();

                img.Source = bmp;

                i++;
                // Wraps the frame index to the first dimension of Art.fireMario; with a length of
                // 4, ticks draw frames 0, 1, 2, 3, then 0 again.
                if (i >= Art.fireMario.GetLength(0)) i = 0;
            };
            dt.Start();
        }

        private void testMoveMario()
        {
            GraphicsConfiguration gc = new GraphicsConfiguration(LayoutRoot);
            Art.init(gc, null);
            LayoutRoot.Children.RemoveAllButType(typeof(MediaElement));

            Image img = new Image();
            LayoutRoot.Children.Add(img);

            WriteableBitmap bmp = new WriteableBitmap(32, 32);
            bmp.Clear();
            bmp.Render(Art.fireMario[2, 0], null);

            int i = 0;
            DispatcherTimer dt = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(500) };
            dt.Tick += delegate
            {
                // copy from 0,0 -> 32,32 and move to the right 2, down 2.
                bmp.copyAndMoveArea(0, 0, 32, 32, 2, 2);

                bmp.Invalidate();
                img.Source = bmp;

                i++;
                // After 15 ticks, 7.5 s at 500 ms each and 30 pixels of total shift, it shows
                // "done" and resets the count, but the timer keeps running.
                if (i >= 15)
                {
                    i = 0;
                    MessageBox.Show("done");
                }
            };
            dt.Start();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            testMoveMario();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            GraphicsConfiguration gc = new GraphicsConfiguration(LayoutRoot);
            SonarSoundEngine sse = new SonarSoundEngine();
            Art.init(gc, sse);

            LayoutRoot.Children.RemoveAllButType(typeof(MediaElement));

            Image img = new Image();
            LayoutRoot.Children.Add(img);

            WriteableBitmap bmp = new WriteableBitmap(320, 240);
            bmp.Clear();

            LevelScene.renderBlackout(bmp, 0, 0, 16);
            bmp.Invalidate();
            img.Source = bmp;
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            StartMario();
        }

        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            GraphicsConfiguration gc = new GraphicsConfiguration(LayoutRoot);
            Art.init(gc, null);

            // Deferring through the dispatcher lets this handler return before the tiles are
            // drawn.
            Dispatcher.BeginInvoke(() =>
            {
                LayoutRoot.Children.RemoveAllButType(typeof(MediaElement));

                Image img = new Image();
                LayoutRoot.Children.Add(img);

                // Sized to fit exactly 8 columns by 10 rows of 32-pixel tiles: 8 × 32 = 256 wide,
                // 10 × 32 = 320 high.
                WriteableBitmap bmp = new WriteableBitmap(256, 320);
                for (int y = 0; y < 10; y++)
                {
                    for (int x = 0; x < 8; x++)
                    {
                        // Each tile Art.bg[x, y] is placed at pixel (x * 32, y * 32), so tile (2,
                        // 3) lands at (64, 96).
                        bmp.drawImage(Art.bg[x, y], x * 32, y * 32);
                        bmp.Invalidate();
                    }
                }
                bmp.Invalidate();

                img.Source = bmp;
            }
            );
        }

        private void clickInitArt(object sender, RoutedEventArgs e)
        {
            GraphicsConfiguration gc = new GraphicsConfiguration(LayoutRoot);
            Art.init(gc, null);
        }

        private void LayoutRoot_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the key to the component as pressed; KeyUp forwards the same key as
            // released.
            mario.toggleKey(e.Key, true);
        }

        private void LayoutRoot_KeyUp(object sender, KeyEventArgs e)
        {
            mario.toggleKey(e.Key, false);
        }

        private void LayoutRoot_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            mario.ShowStartGameScene();
        }

        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
        }

        private void test_MediaOpened(object sender, RoutedEventArgs e)
        {
            Debug.WriteLine("got sound");
        }

        private void test_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            MessageBox.Show("media failed");
        }
    }
}
