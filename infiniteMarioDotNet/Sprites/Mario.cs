/*
 * Mario's per-tick physics. Keys from Scene.keys set his speeds; he then moves sideways, then
 * vertically, against the level's blocks, and friction and gravity follow. Once die is called,
 * tick only counts deathTime, which LevelScene reads to close the view and restart.
 */
using System;
using infiniteMarioDotNet;

namespace Sprites
{
    public class Mario : Sprite
    {
        public const int KEY_LEFT = 0;
        public const int KEY_RIGHT = 1;
        public const int KEY_JUMP = 4;
        public const int KEY_SPEED = 5;

        /// <summary>
        /// His box reaches 4 pixels to either side of x and 24 pixels above y, which is his feet.
        /// </summary>
        private int width = 4, height = 24;
        private int facing = 1;
        private int jumpTime;
        private float runTime;
        private bool mayJump;
        public bool onGround;
        public int deathTime, xDeathPos, yDeathPos;

        public Mario(LevelScene world)
        {
            this.world = world;
            sheet = Art.fireMario;
            x = 32;
            xPicO = 16;
            yPicO = 31;
        }

        public override void tick()
        {
            if (deathTime > 0)
            {
                deathTime++;
                return;
            }
            bool[] keys = Scene.keys;
            float sideWaysSpeed = keys[KEY_SPEED] ? 1.2f : 0.6f;

            if (keys[KEY_JUMP])
            {
                if (onGround && mayJump)
                {
                    Art.sound.play(Art.samples[Art.SAMPLE_MARIO_JUMP]);
                    jumpTime = 7;
                    // A press gives ya = 7 * -1.9 = -13.3. Each tick the key stays held sets
                    // -13.3, then -11.4, and so on while jumpTime falls; letting go ends this, so
                    // short presses jump lower.
                    ya = jumpTime * -1.9f;
                    onGround = false;
                }
                else if (jumpTime > 0)
                {
                    ya = jumpTime * -1.9f;
                    jumpTime--;
                }
            }
            else
            {
                jumpTime = 0;
            }
            if (keys[KEY_LEFT]) { xa -= sideWaysSpeed; facing = -1; }
            if (keys[KEY_RIGHT]) { xa += sideWaysSpeed; facing = 1; }
            // Jump must be released while on the ground before another jump can start.
            mayJump = onGround && !keys[KEY_JUMP];

            runTime += Math.Abs(xa) + 5;
            if (Math.Abs(xa) < 0.5f) { runTime = 0; xa = 0; }

            // Only a blocked downward move sets onGround again. Moving sideways and vertically
            // apart lets a wall stop x without cancelling a fall.
            onGround = false;
            move(xa, 0);
            move(0, ya);
            if (y > world.level.height * 16 + 16) die();
            if (x < 0) { x = 0; xa = 0; }

            ya *= 0.85f;
            xa *= 0.89f;
            // With this damping, fall speed settles at 20 (v = 0.85 v + 3). Walking speed settles
            // at 0.6 / 0.11 ≈ 5.45 pixels per tick, and at 10.9 when running.
            if (!onGround) ya += 3;

            xPic = onGround ? (int)(runTime / 20) % 4 : 6;
            xFlipPic = facing == -1;
        }

        // A block in the way stops him at its edge.
        private bool move(float xa, float ya)
        {
            // Moves over 8 pixels, half a block, are split: ya 20 gives step 0.4, so 8 then 12,
            // and the 12 splits again into 8 and 4.
            float step = 8 / Math.Max(Math.Abs(xa), Math.Abs(ya));
            if (step < 1) return move(xa * step, ya * step) && move(xa - xa * step, ya - ya * step);

            bool collide = false;
            for (int side = -width; side <= width; side += 2 * width)
            {
                for (int up = 0; up <= height; up += height / 2)
                {
                    collide |= world.level.getBlock((int)((x + xa + side) / 16), (int)((y + ya - up) / 16)) != 0;
                }
            }
            if (!collide)
            {
                x += xa;
                y += ya;
                return true;
            }
            // A hit snaps him to the block's edge: moving right from x 100, x becomes 7 * 16 - 4 -
            // 1 = 107, so his right side, 111, is the last pixel before column 7.
            if (xa < 0) { x = (int)((x - width) / 16) * 16 + width; this.xa = 0; }
            if (xa > 0) { x = (int)((x + width) / 16 + 1) * 16 - width - 1; this.xa = 0; }
            if (ya < 0) { y = (int)((y - height) / 16) * 16 + height; jumpTime = 0; this.ya = 0; }
            if (ya > 0) { y = (int)((y - 1) / 16 + 1) * 16 - 1; onGround = true; }
            return false;
        }

        public void die()
        {
            xDeathPos = (int)x;
            yDeathPos = (int)y;
            deathTime = 1;
            Art.sound.play(Art.samples[Art.SAMPLE_MARIO_DEATH]);
        }
    }
}
