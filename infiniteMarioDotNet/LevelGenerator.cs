/*
 * Builds a level's ground from a seeded random stream by filling runs of columns from a floor row
 * down to the bottom.
 */
using System;
using JavaSubstitutes;

namespace infiniteMarioDotNet
{
    public static class LevelGenerator
    {
        /// <summary>
        /// Tile 145, which LevelScene draws as Art.level[145 % 16, 145 / 16], column 1 of row 9.
        /// </summary>
        public const byte GROUND = 1 + 9 * 16;

        // Ground whose height steps up and down, with gaps to jump; flat at the start.
        public static Level createLevel(int width, int height, int seed)
        {
            Random random = new Random(seed);
            Level level = new Level(width, height);
            int floor = height - 2;
            for (int x = 0; x < width;)
            {
                if (x > 16 && x < width - 32)
                {
                    if (random.nextInt(4) == 0) x += random.nextInt(3) + 2;
                    // Only runs starting at columns 17 to width - 33 get gaps or height changes.
                    // The floor moves by nextInt(5) - 2 and is clamped to height - 6 .. height -
                    // 2, so with height 15, floor 13 plus 2 stays at 13.
                    floor = Math.Max(height - 6, Math.Min(height - 2, floor + random.nextInt(5) - 2));
                }
                int length = random.nextInt(8) + 3;
                for (int i = x; i < x + length && i < width; i++)
                {
                    for (int y = floor; y < height; y++)
                    {
                        level.map[i, y] = GROUND;
                    }
                }
                x += length;
            }
            level.xExit = width - 8;
            return level;
        }
    }
}
