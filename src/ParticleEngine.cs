/*
 * Simulates one particle per instance. MakeEmmiter loads its start and end state and marks it
 * alive. Each Update moves it along its rotation angle, steps size and speed toward their end
 * values and applies a motion pattern chosen by EndColor. Draw renders it, and it dies once total
 * game time passes the absolute lifetime set at creation.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace deadbuild
{
    class ParticleEngine
    {
        Vector2 Position,Size,EndSize;
        Color EndColor,color;
        float speed,EndSpeed, rotation,startRotation;
        /// <summary>
        /// lifetime is an absolute time in seconds; gameTime is the total game time stored by the
        /// last Update.
        /// </summary>
        float lifetime,gameTime,velocity,velocityRotation;
        //particleiden kuva / emitteri
        int skin;
        //on käytössä!
        bool elossa;
        //pyöriikö
        bool moveRotation;
        /// <summary>
        /// Swing direction for the Peru, Pink and BlanchedAlmond patterns; MakeEmmiter does not
        /// reset it, so a reused instance starts swinging the way it last went.
        /// </summary>
        bool edes;
        int loop;
        /// <summary>
        /// Stored by MakeEmmiter and cleared by Reset; not read in this class.
        /// </summary>
        public bool over;
        public ParticleEngine()
        {
           

        }
        public void Update(GameTime gameTime2,Random Rand)
        {
            gameTime = (float)gameTime2.TotalGameTime.TotalSeconds;
            //math stuff cos can sin vähän outoja juttuja
            if (elossa)
            {
                // Movement is per call, not scaled by elapsed time: speed 2 at rotation 0 moves 2
                // pixels right each Update.
                Position.X += speed * (float)Math.Cos(rotation);
                Position.Y += speed * (float)Math.Sin(rotation);
       if(moveRotation)
                rotation +=velocityRotation;
                if (EndSize.X < Size.X)
                    Size.X -= 0.1f;
                if (EndSize.X > Size.X)
                    Size.X += 0.1f;
                if (EndSize.Y < Size.Y)
                    Size.Y -= 0.1f;
                if (EndSize.Y > Size.Y)
                    Size.Y += 0.1f;
                loop++;
                if (color.A < 0)
                    color.A = 0;
                if (color.R < 0)
                    color.R = 0;
                if (color.G < 0)
                    color.G = 0;
                if (color.B < 0)
                    color.B = 0;
                if (color.R > 255)
                    color.R = 255;
                if (color.G > 255)
                    color.G = 255;
                if (color.B > 255)
                    color.B = 255;
                // With EndSpeed 0 the particle slows to a stop: speed 2 and velocity 0.5 give 1.5,
                // 1, 0.5, 0, then it stays at 0.
                if (speed > EndSpeed)
                    speed -= velocity;
                else if (EndSpeed != 0)
                    speed += velocity;
                if (speed < 0)
                    speed = 0;
                // EndColor doubles as a pattern switch. Peru and BlanchedAlmond swing rotation
                // within a quarter turn of startRotation, first downward since edes starts false;
                // Pink swings within a half turn the other way round. These steps add to the
                // moveRotation step above.
                if (EndColor == Color.Peru)
                {
                 if (rotation > startRotation + Math.PI/2)
                        edes = false;
                    if (rotation < startRotation - Math.PI/2)
                        edes = true;
                    if (edes == false)
                        rotation -= velocityRotation;
                    else
                        rotation += velocityRotation;
                }
                if (EndColor == Color.Pink)
                {
                    if (rotation > startRotation + Math.PI) 
                        edes = false;
                    if (rotation < startRotation - Math.PI)
                        edes = true;
                    if (edes == false)
                        rotation += velocityRotation;
                    else
                        rotation -= velocityRotation;
                }
                if (EndColor == Color.Aqua)
                {
                    // Rand.Next(1, 15) yields 1 to 14, so an Aqua particle also rises 0.1 to 1.4
                    // pixels per call.
                    Position.Y -= Rand.Next(1, 15) * 0.1f;
                }
                if (EndColor == Color.BlanchedAlmond)
                {
                     if (rotation > startRotation + Math.PI / 2)
                         edes = false;
                     if (rotation < startRotation - Math.PI / 2)
                         edes = true;
                     if (edes == false)
                         rotation -= velocityRotation;
                     else
                         rotation += velocityRotation;
                 }

            }
            if (lifetime < gameTime) 
                elossa = false;
        }
        public void MakeEmmiter(float StartSpeed2,float EndSpeed2, float velocity2,float rotation2,Vector2 StartPosition2,Color StartColor2,Color EndColor2,Vector2 SizeStart2,Vector2 EndSize2,float lifetime2,int skin2,bool moverotation2,float veloictyRotation2,bool over)
        {
            elossa = true;
            speed = StartSpeed2;
            EndSpeed = EndSpeed2;
            EndColor = EndColor2;
            color = StartColor2;
            rotation = rotation2;
            startRotation = rotation;
            // A lifetime of 2 made after an Update at 12.5 s ends once total game time passes 14.5
            // s; before any Update, gameTime is 0.
            lifetime = lifetime2 + gameTime;
            Position = StartPosition2;
            Size = SizeStart2;
            EndSize = EndSize2;
            velocity = velocity2;
            skin = skin2;
            velocityRotation = veloictyRotation2;
            moveRotation = moverotation2;
            this.over = over;
            // With a maximum of 500 the counter goes 499, 500, then 0.
            Game1.ParticlesLkm++;
            if (Game1.ParticlesLkm > Game1.MaxParticlesLkm)
                Game1.ParticlesLkm = 0;
        }
        public void Draw(SpriteBatch spriteBatch,Texture2D Texture,Texture2D Texture2)
        {
            if (elossa)
            {
                // Skins 1, 3 and 4 use Texture and skin 2 uses Texture2; skin 3 rotates around a
                // point 20 pixels down the texture, skin 4 ignores rotation, and any other skin
                // draws nothing.
                if (skin == 1)
                    spriteBatch.Draw(Texture, new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, (int)Size.Y), null, color, rotation, Vector2.Zero, SpriteEffects.None, 0);
                else if (skin == 2)
                    spriteBatch.Draw(Texture2, new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, (int)Size.Y), null, color, rotation, Vector2.Zero, SpriteEffects.None, 0);
                else if (skin == 3)
                    spriteBatch.Draw(Texture, new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, (int)Size.Y), null, color, rotation, new Vector2(0, 20), SpriteEffects.None, 0);
                else if (skin == 4)
                    spriteBatch.Draw(Texture, new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, (int)Size.Y), null, color, 0, Vector2.Zero, SpriteEffects.None, 0);
            }
        }
        public void Reset()
        {
            elossa = false;
            over = false;
        }
    }
}
