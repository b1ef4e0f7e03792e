/*
 * Shows up to five text lines as a list that slides down the screen. Add puts a line in the next
 * slot of a ring and moves the targets of the visible lines down. Update hides lines whose time
 * has run out and moves each visible line toward its target. Draw writes each visible line.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace deadbuild
{
    class Makeroll
    {
        string[] entry;
        float[] aika;
        float[] Pos;
        float[] PosY;
        bool[] piirra;
        /// <summary>
        /// The next slot to fill, which wraps from 4 back to 0, so a sixth Add writes over the
        /// oldest slot.
        /// </summary>
        int lkm;    
        float Time;

        public Makeroll()
        {
            entry = new string[5];
            aika = new float[5]; 
            piirra = new bool[5]; 
            Pos = new float[5];
            PosY = new float[5];
        }

        public void Update(GameTime gameTime)
        {
            // Add reads this stored value, so a new line's expiry counts from the last Update
            // call.
            Time = (float)gameTime.TotalGameTime.TotalSeconds;

             for (int a = 0; a < 5; a++)
             {
                if (Time > aika[a])
                    piirra[a] = false;

                if (piirra[a])
                {
                  // Moves one pixel per Update, so going from 20 to 40 takes 20 updates.
                  if (Pos[a] < PosY[a]) Pos[a]++;                
                }
            }
        }

        public void Add(string name)
        {
            entry[lkm] = name;
            aika[lkm] = Time + 35f;
            Pos[lkm] = 20;            
            PosY[lkm] = 20;
            // The target of each other visible line drops 20 pixels, and the new slot is skipped
            // because its target was just set.
            for (int a = 0; a < 5; a++)
                if (piirra[a])
                    if (a != lkm)
                        PosY[a] += 20;

            piirra[lkm] = true;
            lkm++;
            if (lkm > 4) lkm = 0;
        }

        public void Draw(SpriteBatch spriteBatch, SpriteFont Arial)
        {
            for(int a = 0; a < 5; a++)
            {
                if (piirra[a])
                {
                    spriteBatch.DrawString(Arial, entry[a], new Vector2(50, 180 + Pos[a]), Color.White);
                }
            }
        }
    }
}
