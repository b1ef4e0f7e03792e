/*
 * Plays a per-level briefing. Update loads the title and four dialogue entries for Game1.level 1
 * to 7 and reveals the current entry one character at a time. It moves to the next entry when the
 * current one finishes or when Space or Enter is pressed. Draw shows every entry up to the current
 * one with a speaker portrait, and DrawTitle shows only the title. Reset clears the shown text and
 * restarts from the first entry, and UpdateTitle sets the title without touching the dialogue.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace deadbuild
{
    class Story
    {
        private string title;
        private string[] message;
        /// <summary>
        /// Text shown per entry: whole text for earlier entries, the first j characters for the
        /// current one.
        /// </summary>
        private string[] drawmsg;
        /// <summary>
        /// Speaker per entry; Draw maps 1 to 5 to portraits text1 to text5.
        /// </summary>
        private int[] chara;
        /// <summary>
        /// Game time in seconds at which the last character appeared.
        /// </summary>
        private float aika;
        /// <summary>
        /// i is the current entry, j the count of characters revealed in it, and maxmsg the index
        /// of the last entry, which every level sets to 3.
        /// </summary>
        int i = 0, j = 0, maxmsg = 10;
        int X = 0;
        public Story()
        {
            message = new string[10];
            drawmsg = new string[10];
            chara = new int[10];
        }
        public void Update(float gameTime,Input input)
        {
            // The script is rewritten on every call, not only on a level change; for a level
            // outside 1 to 7 the arrays keep what they held before.
            if (Game1.level == 1)
            {
                title = "Grassland";
                chara[0] = 1;
                message[0] = "Sergeant: Hello Commander! We should discuss about.....";
                chara[1] = 5;
                message[1] = "Scout: COMMANDER OUR SCOUTS HAVE SPOTTED UNDEADFORCES \n INCOMING TOWARS OUR BASE..";
                chara[2] = 2;
                message[2] = "Enemy: We are Undead, We will crush you!!";
                chara[3] = 1;
                message[3] = "Sergeant: We must build defence towers, the zombies will be here at night!!";
                maxmsg = 3;
            }
            if (Game1.level == 2)
            {
                title = "Crossroads";
                chara[0] = 1;
                message[0] = "Sergeant: Commader we must find and destroy the source of plague! ";
                chara[1] = 1;
                message[1] = "Sergeant: We will camp at the crossroads. \n We need some resources to be able to cross the big desert. ";
                chara[2] = 5;
                message[2] = "Scout: A sandstrom is blocking our way to the desert, \n we much research Marco Polo from School of Magic ";
                chara[3] = 5;
                message[3] = "Scout: We spotted more zombies they are coming from East,North and South ";
                maxmsg = 3;
            }
            if (Game1.level == 3)
            {
                title = "Desert";
                chara[0] = 1;
                message[0] = "Sergeant: This is even worse than Crossroads. ";
                chara[1] = 1;
                message[1] = "Sergeant: Zombies are coming everywhere!!";
                chara[2] = 5;
                message[2] = "Scout: We spotted also a new flying lifeform, it also damages units. ";
                chara[3] = 5;
                message[3] = "Scout: Troops started to call it betalisk. ";
                maxmsg = 3;
            }
            if (Game1.level == 4)
            {
                title = "Frozen Mountains";
                chara[0] = 1;
                message[0] = "Sergeant: We have finally reached the Frozen Mountains..";
                chara[1] = 1;
                message[1] = "Sergeant: We are at half-way of our travel.";
                chara[2] = 5;
                message[2] = "Scout: The road ahead is blocked by an landslide!!";
                chara[3] = 1;
                message[3] = "Sergeant: We must clear it before the undeadforces overwhelm us here..";
                maxmsg = 3;
            }
            if (Game1.level == 5)
            {
                title = "Fairytale Forrest";
                chara[0] = 1;
                message[0] = "Sergeant: Commander we are closing on to the enemy, we also got a visitor..";
                chara[1] = 4;
                message[1] = "Mysterious person: I have come to warn you,\n the Orcs have joined to the darkside of the force.";
                chara[2] = 3;
                message[2] = "Elf lady:But let me first introduce my self, My name is Ireth Seregon,\n the last leader of forrest elves. ";
                chara[3] = 3;
                message[3] = "Ireth Seregon: The undead has been hammering our base for weeks now, \n we need your help!";
                maxmsg = 3;
            }
            if (Game1.level == 6)
            {
                title = "Void planes";
                chara[0] = 1;
                message[0] = "Sergeant: We are now really close to the enemy base";
                chara[1] = 1;
                message[1] = "Sergeant: The elves gave us a lot of resources better use them well.";
                chara[2] = 1;
                message[2] = "Sergeant: The land ahead of us is dead, we need to place our buildings to block the enemy! ";
                chara[3] = 2;
                message[3] = "Sergeant: They are now coming at 1 big force!!!";
                maxmsg = 3;
            }
            if (Game1.level == 7)
            {
                title = "The End";
                chara[0] = 1;
                message[0] = "Sergeant: Commander this is it!! Today WE will write history!!";
                chara[1] = 1;
                message[1] = "Sergeant: Today we will be victorious, Today we will OWN THEM!!";
                chara[2] = 1;
                message[2] = "Sergeant: Destroy the overmind and then lets PARTY!!";
                chara[3] = 2;
                message[3] = "Enemy: Come on!! We will be ready!!";
                maxmsg = 3;
            }
            // Remove(j) keeps the first j characters, and j equal to the length returns the whole
            // text.
            drawmsg[i] = message[i].Remove(j);
            // At most one character per call, at least 0.075 s apart, so a 50-character entry
            // takes about 3.75 s.
            if (gameTime > aika + 0.075f)
            {
                j++;
                aika = gameTime;
            }
            // When a line is complete, it is shown whole and typing moves to the next line. After
            // the last line, i stays at maxmsg and j at its full length.
            if (j >= message[i].Length)
            {
                drawmsg[i] = message[i];
                i++;
                j = 0;
                if (i > maxmsg)
                {
                    i--;
                    j = message[i].Length;
                }
                drawmsg[i] = message[i].Remove(j);

            }
            // Runs after the timed step, so if an entry completes and a key is pressed in the same
            // call, the next entry is shown whole at once and typing moves to the one after it.
            if (input.JustPressed(Keys.Space) || input.JustPressed(Keys.Enter))
            {
                drawmsg[i] = message[i];
                i++;
                j = 0;
                if (i > maxmsg)
                {
                    i--;
                    j = message[i].Length;
                }
                drawmsg[i] = message[i].Remove(j);

            }
        }
        /// <summary>
        /// Sets only the title, leaving dialogue and reveal state alone.
        /// </summary>
        public void UpdateTitle()
        {
            
            if (Game1.level == 1)
            {
                title = "Grassland";
            }
            if (Game1.level == 2 )
            {
                title = "Crossroads";
            }
            if (Game1.level == 3 )
            {
                title = "Desert";
            }
            if (Game1.level == 4)
            {
                title = "Frozen Mountains";
            }
            if (Game1.level == 5 )
            {
                title = "Fairytale Forrest";
            }
            if (Game1.level == 6 )
            {
                title = "Void planes";
            }
            if (Game1.level == 7)
            {
                title = "The End";
            }
        }
        /// <summary>
        /// Setting aika to the current time makes the first character appear 0.075 s after the
        /// reset.
        /// </summary>
        public void Reset(float gameTime)
        {
            for(int c=0;c < 10; c++)
            {
                drawmsg[c] = " ";
            }
            aika = gameTime;
            // The chained assignment sets both i and j to 0.
            i =
            j =0;
        }
        public void Draw(SpriteBatch spriteBatch,SpriteFont Arial,Texture2D text1,Texture2D text2,Texture2D text3,Texture2D text4,Texture2D text5,Texture2D bg)
        {

            // The panel spans 950 by 500 pixels from (50, 50), so the title at y 650 sits below
            // it.
            spriteBatch.Draw(bg, new Rectangle(50, 50, 950, 500), Color.White);
            spriteBatch.DrawString(Arial, "Level: " + title, new Vector2(150, 650),Color.White);

            // Entries 0 to i are drawn 70 pixels apart, odd ones indented 80 pixels: entry 1 puts
            // its portrait at (140, 155) and its text at (230, 185).
            for (int c=0;c < i+1;c++)
            {
                if (c % 2 == 0)
                    X = 0;
                else
                    X = 80;
                // Speaker values outside 1 to 5 draw no portrait, though the text still shows.
                if (chara[c] == 1)
                    spriteBatch.Draw(text1, new Vector2(60+X, 85+c *70), Color.White);
                if (chara[c] == 2)
                    spriteBatch.Draw(text2,new Vector2(60 + X, 85 + c * 70), Color.White);
                if (chara[c] == 3)
                    spriteBatch.Draw(text3, new Vector2(60 + X, 85 + c * 70), Color.White);
                if (chara[c] == 4)
                    spriteBatch.Draw(text4, new Vector2(60 + X, 85 + c * 70), Color.White);
                if (chara[c] == 5)
                    spriteBatch.Draw(text5, new Vector2(60 + X, 85 + c * 70), Color.White);

                spriteBatch.DrawString(Arial, drawmsg[c], new Vector2(150 + X, 115 + c*70), Color.Black);
            }

        }
        /// <summary>
        /// Draws the title where Draw puts it, without the dialogue panel.
        /// </summary>
        public void DrawTitle(SpriteBatch spriteBatch, SpriteFont Arial)
        {
            spriteBatch.DrawString(Arial, "Level: " + title, new Vector2(150, 650), Color.White);

        }
    }
}
