/*
 * Runs one level. Each tick moves Mario, keeps the camera on him and checks for death or the exit.
 * Each render draws the background, the visible blocks, Mario and any circular blackout. The level
 * exists only after init, which must come before tick or render. A death restarts the same seed
 * through the component, and passing the exit asks the component for a new level.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using JavaSubstitutes;
using Sprites;

namespace infiniteMarioDotNet
{
    public class LevelScene : Scene
    {
        public Level level;
        public Mario mario;
        public int xCam;
        private int startTime = 1;
        private int levelSeed;
        private MarioComponent component;

        public LevelScene(MarioComponent component, int seed)
        {
            this.component = component;
            this.levelSeed = seed;
        }

        public override void init()
        {
            level = LevelGenerator.createLevel(320, 15, levelSeed);
            mario = new Mario(this);
        }

        public override void tick()
        {
            // startTime counts from 1 up to 24 and then stays at 0, which times the opening
            // circle.
            if (startTime > 0 && ++startTime > 24) startTime = 0;
            mario.tick();
            // Mario is kept 160 pixels from the left of the 320-pixel view, clamped to the level:
            // 320 columns give a largest xCam of 5120 - 320 = 4800.
            xCam = Math.Max(0, Math.Min((int)mario.x - 160, level.width * 16 - 320));

            // deathTime reaches 29 on the 28th tick after die, by which point the closing circle
            // has shrunk to 320 - 28 * 28 * 2 / 5 = 7.
            if (mario.deathTime > 28) component.startLevel(levelSeed);
            else if (mario.x > level.xExit * 16) component.ShowStartGameScene();
        }

        public override void render(WriteableBitmap g)
        {
            renderBg(g, xCam / 2);
            // One extra column covers a tile cut by the right edge; getBlock clamps columns past
            // the level's end to its last one.
            for (int x = xCam / 16; x <= (xCam + 320) / 16; x++)
            {
                for (int y = 0; y < level.height; y++)
                {
                    byte b = level.getBlock(x, y);
                    if (b != 0) g.drawImage(Art.level[b % 16, b / 16], x * 16 - xCam, y * 16);
                }
            }
            mario.render(g);

            if (startTime > 0) renderBlackout(g, (int)mario.x - xCam, (int)mario.y - 12, startTime * startTime * 3 / 5);
            if (mario.deathTime > 0) renderBlackout(g, mario.xDeathPos - xCam, mario.yDeathPos, 320 - mario.deathTime * mario.deathTime * 2 / 5);
        }

        // Black outside the circle: below it, then above it.
        public static void renderBlackout(WriteableBitmap g, int x, int y, int radius)
        {
            // The opening circle ends this way: at startTime 24, its radius is 576 * 3 / 5 = 345.
            if (radius > 320) return;

            int[] xp = new int[20];
            int[] yp = new int[20];
            for (int side = 1; side >= -1; side -= 2)
            {
                for (int i = 0; i < 16; i++)
                {
                    // Sixteen points lie on a half circle, at angles 0 to π in 15 steps: below the
                    // center when side is 1, and mirrored above when it is -1. Four more points
                    // run along row y to the side edges and to the bottom or top edge.
                    xp[i] = x + side * (int)(Math.Cos(i * Math.PI / 15) * radius);
                    yp[i] = y + side * (int)(Math.Sin(i * Math.PI / 15) * radius);
                }
                int edge = side > 0 ? 240 : 0;
                xp[16] = 0; yp[16] = y;
                xp[17] = 0; yp[17] = edge;
                xp[18] = 320; yp[18] = edge;
                xp[19] = 320; yp[19] = y;
                g.fillPolygon(xp, yp, xp.Length, Colors.Black);
            }
        }
    }
}
