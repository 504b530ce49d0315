namespace infiniteMarioDotNet
{
    // width x height blocks; 0 is empty, any other block is solid and drawn with its Art.level tile.
    public class Level
    {
        public int width, height, xExit;
        public byte[,] map;

        public Level(int width, int height)
        {
            this.width = width;
            this.height = height;
            map = new byte[width, height];
        }

        public byte getBlock(int x, int y)
        {
            // Past either end the edge column repeats; below, the bottom row.
            if (x < 0) x = 0;
            // Above the top is open air.
            if (y < 0) return 0;
            if (x >= width) x = width - 1;
            if (y >= height) y = height - 1;
            return map[x, y];
        }
    }
}
