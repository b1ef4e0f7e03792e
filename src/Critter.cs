/*
 * Drives one wandering creature through the Astar passed to Update, in monster mode, copying back
 * its new pixel position and facing flags. While idle it waits a random few seconds, then picks a
 * new target. Touching a live monster kills it, with a particle burst if its tile is visible;
 * touching a villager cuts the wait short. MakeCritter brings it to life and marks the Astar for
 * reset, so a fresh search starts from the new position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace deadbuild
{
    class Critter
    {

        /// <summary>
        /// Alive flag; Update and Draw do nothing while it is false.
        /// </summary>
        private bool elossa = false;
        private bool idle = false;
        /// <summary>
        /// True while an idle wait deadline is set in aika2.
        /// </summary>
        private bool once = false;

        private bool touch = false;


        /// <summary>
        /// Creature kind, 1 to 6, selecting speed and sprite sheet.
        /// </summary>
        private int id = 1;
        private Vector2 Position;
        private Vector2 TilePosition;
        private Vector2 Target;
        private Rectangle Rect;
        private float aika;
        private float aika2;
        private Color vari;
        private int c;

        private int framecount;
        private int frames;
        private int direction;
        private float speed=1;
        private bool moveleft;
        private bool moveright;
        private bool moveup;
        private bool movedown;

        public Critter()
        {
        }
        public void Update(Astar astar,Tilemap tilemap,Monster[] monster, Villager[] villager, ParticleEngine[] particleEngine,Random Rand,GameTime gameTime)
        {

            // Tile and hit box come from the previous call's position, before Astar moves it.
            TilePosition.X = Position.X / 32;
            TilePosition.Y = Position.Y / 32;

            Rect = new Rectangle((int)Position.X + 2, (int)Position.Y + 15, 22, 30);

            aika = (float)gameTime.TotalGameTime.TotalSeconds;
            if (elossa)
            {
                // The target goes in as tiles; monster=true selects the 1400-node budget and snap
                // movement, ghost=false the normal collision map.
                astar.Update((int)(TilePosition.X), (int)(TilePosition.Y), (int)(Position.X),(int)(Position.Y), (int)(Target.X / 32), (int)(Target.Y / 32), speed, true,tilemap,true,false);
                // When the search gave up, the nearest reachable tile it chose becomes the new
                // wander target, in pixels.
                if (astar.pathnotfound)
                {
                    Target.X = astar.TargetX * 32;
                    Target.Y = astar.TargetY * 32;
                }              

                moveleft = astar.moveleft;
                moveright = astar.moveright;
                moveup = astar.moveup;
                movedown = astar.movedown;
                idle = astar.idle;

                Position.X = astar.PlayerX2;
                Position.Y = astar.PlayerY2;
                // Assumes both the monster and villager arrays hold at least 100 entries.
                for (int i = 0; i < 100; i++)
                {
                    if (Rect.Intersects(monster[i].Rect) && monster[i].elossa)
                    {
                        elossa = false;
                        // Reuses the 50 emitters starting at Game1.ParticlesLkm; the counter is
                        // not advanced here.
                        int x = Game1.ParticlesLkm;
                        int y = x + 50;
                        // fogmap value 2 is the same test Draw uses to show the critter.
                        if (tilemap.fogmap[(int)TilePosition.Y, (int)TilePosition.X] == 2)
                        {
                            for (int l = x; l < y; l++)
                                particleEngine[l].MakeEmmiter(Rand.Next(0, 20) * 0.1f, 0, 0.1f, Rand.Next(0, 613) * 0.01f, new Vector2(Position.X + 12, Position.Y + 15), new Color(215, 5, 15, Rand.Next(0, 255)), Color.White, new Vector2(Rand.Next(1, 5), Rand.Next(1, 5)), new Vector2(Rand.Next(2, 4), Rand.Next(2, 4)), 25, 1, false, 0, false);

                        }
                        

                    }

                    if (Rect.Intersects(villager[i].Rect))
                        touch = true;
                }



                if (idle)
                    {
                        if (!once)
                        {
                            // Rand.Next(2, 7) gives a wait of 2 to 6 whole seconds.
                            aika2 = aika + Rand.Next(2, 7);
                            once = true;
                        }

                        if (aika > aika2 || touch)
                        {
                            // Rand.Next(1, 5) yields 1 to 4, so one time in four the target
                            // becomes any point in 0 to 1239 pixels; otherwise it shifts by -200
                            // to 199 on each axis.
                            int randomi = Rand.Next(1, 5);
                            if (randomi == 1)
                            {
                                Target.X = Rand.Next(0, 1240);
                                Target.Y = Rand.Next(0, 1240);
                            }
                            else
                            {
                                Target.X += Rand.Next(-200, 200);
                                Target.Y += Rand.Next(-200, 200);
                            }
                            // Clearing once lets the next idle spell set a fresh deadline.
                            once = false;
                            touch = false;
                        }
                    }
                
            }
        }

        /// <summary>
        /// Brings the critter to life with kind id and a start position and target in pixels.
        /// </summary>
        public void MakeCritter(int id,Vector2 Position, Vector2 Target,Astar astar)
        {
            
            elossa = true;
            this.id = id;
            this.Position = Position;
            this.Target = Target;
            // reset makes astar drop its old search at the end of its next Update, after which it
            // captures the new start; the pixel position is written in directly so it is right
            // meanwhile.
            astar.reset = true;

            astar.PlayerX2 = Position.X;
            astar.PlayerY2 = Position.Y;



            // Only bunnies use this tint, one of six colours for c in 0 to 5.
            c = Game1.Randz.Next(0, 6);
            if (id == 1)
            {
                speed = 0.75f;
                if (c == 0) vari = Color.White;
                if (c == 1) vari = Color.Brown;
                if (c == 2) vari = Color.SaddleBrown;
                if (c == 3) vari = Color.SandyBrown;
                if (c == 4) vari = Color.DimGray;
                if (c == 5) vari = Color.SlateGray;

            }
            else if (id == 2) speed = 0.5f;
            else if (id == 6) speed = 0.5f;
            else speed = 0.6f;

            // Game1.CritterLkm counts through 0 to 18, then wraps back to 0.
            Game1.CritterLkm++;
            if (Game1.CritterLkm > 18) Game1.CritterLkm = 0;
            
        }

        /// <summary>
        /// The frame advances after every 13 moving Draw calls, cycling four sheet columns; the
        /// sheet row follows facing, checked up, right, down, left, and idle holds frame 0.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch,Texture2D bunny, Texture2D turtle, Texture2D uni, Texture2D frog,Texture2D penquin,Texture2D arma,Tilemap tilemap)
        {

            if (framecount > 12) { frames++; framecount = 0; }
            if (!idle) framecount++;

            if (frames > 3) frames = 0;
            if (moveup) direction = 0;
            else if (moveright) direction = 1;
            else if (movedown) direction = 2;
            else if (moveleft) direction = 3;
            if (idle) frames = 0;
            


            // Drawn only when alive and standing on a tile with fogmap value 2.
            if (elossa && tilemap.fogmap[(int)TilePosition.Y, (int)TilePosition.X] == 2)
            {

                if(id == 1) spriteBatch.Draw(bunny, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, direction * 32, 24, 32), vari);
                if (id == 2) spriteBatch.Draw(frog, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, direction * 32, 24, 32), Color.White);
                if (id == 3) spriteBatch.Draw(arma, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, direction * 32, 24, 32), Color.White);
                if (id == 4) spriteBatch.Draw(penquin, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, direction * 32, 24, 32), Color.White);
                if (id == 5) spriteBatch.Draw(uni, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, direction * 32, 24, 32), Color.White);
                if (id == 6) spriteBatch.Draw(turtle, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, direction * 32, 24, 32), Color.White);

             
            }
        }

        /// <summary>
        /// Kills the critter and restores the default tint; a new MakeCritter call revives it.
        /// </summary>
        public void Reset()
        {

            elossa = false;
            vari = Color.White;
        }

    }
}
