/*
 * Keeps up to 1000 resource objects in parallel arrays indexed by slot, with a numeric id per slot
 * that decides its shape, its resource and its display name. MakeObject fills a slot. Update
 * handles selection, right-click targeting, the shrink of harvested trees and the removal of
 * emptied objects, writing to tilemap.overlay as objects change. DrawSelection and DrawInfo render
 * the highlight and the info panel. Update and DrawSelection scan only the first Game1.NatureLkm
 * slots, while DrawInfo and Reset scan all 1000.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace deadbuild
{
    class Nature 
    {
        //Resouces
        public float[] wood,food,rock,id;
        public Vector2[] Pos;
        public bool[] selected,elossa,tuhoutumaton;
        /// <summary>
        /// Pixel bounds, 32 wide; tall objects are 64 high with their top one tile above Pos until
        /// Update shrinks a tree.
        /// </summary>
        Rectangle[] Rect;
        public bool[] clicked,doitonce;
        /// <summary>
        /// Display names indexed by id; ids with no entry stay null and print as an empty string in
        /// DrawInfo.
        /// </summary>
        string[] name;
        public Nature()
        {
            doitonce = new bool[1000];
            Pos = new Vector2[1000];
            wood = new float[1000];
            food = new float[1000];
            rock = new float[1000];
            id= new float[1000];
            selected= new bool[1000];
            elossa= new bool[1000];
            tuhoutumaton = new bool[1000];
            Rect = new Rectangle[1000];
            clicked = new bool[1000];
            name = new string[55];
            name[1] = "Pinetree";
            name[2] = "Pinetree";
            name[3] = "Pinetree";
            name[4] = "Kelo";
            name[5] = "Broadleaf tree";
            name[6] = "Palm";
            name[7] = "Pinetree";
            name[8] = "Palm";
            name[10] = "Wood";

            name[11] = "Berrybush";
            name[12] = "Berrybush";
            name[13] = "Berrybush";
            
            // 16-20 Rock
            name[16] = "Rock";
            name[17] = "Rock";
        }
        public void Update(Input input, Tilemap tilemap,Villager[] villager)
        {
           
            for (int c = 0; c < Game1.NatureLkm; c++)
            {
               // Selection needs the drag rectangle over the object on left release, a live object
               // and a fog value of 2 at its tile, and ids 20 and up are never selected. A left
               // press inside the fixed screen rectangle below leaves selection as it is, and any
               // other left press clears it.
               if (input.selection.Intersects(Rect[c]) && input.LeftMouseReleased() && elossa[c] && tilemap.fogmap[(int)Pos[c].Y,(int)Pos[c].X] ==2 )
                {
                    if(id[c] < 20)
                    selected[c] = true;
                }
                else if (input.MouseRectScreen.Intersects(new Rectangle(212, 668, 600, 100)))
                {

                }
                else if (input.LeftMouseDown())
                {
                    selected[c] = false;
                }
                // Runs once per object: the first time a tree (ids 1 to 9) drops below 90 wood,
                // its rectangle shrinks from 64 to 32 high and moves down a tile. For example, Y
                // 288 with height 64 becomes Y 320 with height 32.
                if (id[c] > 0 && id[c] < 10 && wood[c] < 90 && doitonce[c] == false)
                {
                    doitonce[c] = true;
                    // Row (Rect.Y/32)+1 is the object's own tile row, since a tall object's top
                    // sits one row above it: Y 288 gives row 10.
                    tilemap.overlay[(Rect[c].Y/32)+1, Rect[c].X/32] = 10;
                    Rect[c].Height = 32;
                    Rect[c].Y += 32;


                }

                
                // Objects flagged tuhoutumaton never pass this test, while ids given no resources
                // by MakeObject (0, or 50 and up) pass it on the first Update.
                if (wood[c] <= 0 && food[c] <= 0 && rock[c] <= 0 && elossa[c] && tuhoutumaton[c] == false)
                {
                    elossa[c] = false;
                    // Ids 18 and 19 stay 64 high, so their tile row is one below Rect.Y.
                    if(id[c] > 10 && id[c] != 18 && id[c] != 19)
                    tilemap.overlay[Rect[c].Y/32, Rect[c].X / 32] = 0;
                   else if (id[c] == 18 || id[c] == 19)
                    {
                        tilemap.overlay[(Rect[c].Y / 32) + 1, Rect[c].X / 32] = 0;
                    }
                    else
                    {

                        // Ids of 10 and below land here; for trees the shrink step above has
                        // already run in this pass, so Rect.Y/32 is their base row.
                        tilemap.overlay[Rect[c].Y / 32, Rect[c].X / 32] = 23;
                    }
                }
                if (!elossa[c])
                {
                    selected[c] = false;
                }
                // Requires villager to hold at least 100 entries. The break keeps later villagers
                // in the loop from clearing a target just marked clicked.
                for (int a = 0; a < 100; a++)
                {
                    if (input.MouseRect.Intersects(Rect[c]) && input.RightMouseDown() && villager[a].selected && villager[a].id == 1)
                    {
                        if (id[c] < 21 && elossa[c])
                        {
                            clicked[c] = true;
                            break;
                        }

                    }
                    else
                        clicked[c] = false;
                }
            }
        }
        /// <summary>
        /// Fills slot lkm from tile X, Y: id 3 at tile (5, 10) gets Rect (160, 288, 32, 64) and 100
        /// wood, and id 18 gets the same tall shape with 3200 rock. Amounts, doitonce and
        /// tuhoutumaton are only set here, never cleared, so a reused slot relies on Reset;
        /// Game1.NatureLkm is not changed.
        /// </summary>
        public void MakeObject(int X,int Y,int natureid, int lkm)
        {
            Rect[lkm].X = X * 32;
            Rect[lkm].Y = Y * 32;
            if(natureid > 9 && natureid != 18 && natureid != 19)
            {
                Rect[lkm].Height = 32;
                Rect[lkm].Width = 32;
           }
            else
            {
                Rect[lkm].Height = 64;
                Rect[lkm].Y -= 32;
                Rect[lkm].Width = 32;
          }
            Pos[lkm].X = X;
            Pos[lkm].Y = Y;
            if (natureid > 0 && natureid <= 10)
            wood[lkm] = 100;
            if (natureid >= 11 && natureid <= 15)
            food[lkm] = 100;
            if (natureid >= 16 && natureid <= 20)
            rock[lkm] = 125;
            if (natureid == 18 || natureid == 19)
                rock[lkm] = 3200;

             // Ids 21 to 49 get no resources and are kept alive by this flag.
             if (natureid >= 21 && natureid < 50)
                tuhoutumaton[lkm] = true;
            id[lkm] = natureid;
            elossa[lkm] = true;
        }
        public void DrawSelection(SpriteBatch spriteBatch,SpriteFont Arial,Texture2D select)
        {
            for (int c = 0; c < Game1.NatureLkm; c++)
            {
                if (selected[c] && elossa[c])
                {
                    if (Rect[c].Height == 64)
                        spriteBatch.Draw(select, new Rectangle(Rect[c].X, Rect[c].Y, 32, 64), Color.White);
                    else
                        spriteBatch.Draw(select, new Rectangle(Rect[c].X, Rect[c].Y, 32, 32), Color.White);
                    //Nature resource amoun
                    if (id[c] <= 10)
                        spriteBatch.DrawString(Arial, "" + (int)wood[c], new Vector2(Rect[c].X + 4, Rect[c].Y - 20), Color.White);
                    if (id[c] >= 11 && id[c] <= 15)
                        spriteBatch.DrawString(Arial, "" + (int)food[c], new Vector2(Rect[c].X + 4, Rect[c].Y - 20), Color.White);
                    if (id[c] >= 16 && id[c] <= 20)
                        spriteBatch.DrawString(Arial, "" + ((int)rock[c]), new Vector2(Rect[c].X + 4, Rect[c].Y - 20), Color.White);
                }

            }
        }
        public void DrawInfo(SpriteBatch spriteBatch,Texture2D nature,Texture2D res_icon,SpriteFont Arial)
        {
            // Shows only the first selected slot found. The three resource blocks draw at the same
            // spot, so when several amounts are positive, rock covers wood and wood covers food.
            for (int c = 0; c < 1000; c++)
            {
                if (selected[c])
                {
                    // Takes the 32 by 64 frame at column id of the nature sheet, so id 5 starts at
                    // x 160.
                    spriteBatch.Draw(nature, new Rectangle(345, 670, 32, 64), new Rectangle((int)id[c] *32, 0, 32, 64), Color.White);
                    spriteBatch.DrawString(Arial, "" + name[(int)id[c]], new Vector2(425, 673), Color.White);
                    if (food[c] > 0)
                    {
                        spriteBatch.Draw(res_icon,new Rectangle(330, 741, 16, 16), new Rectangle(0,0, 16, 16), Color.White);
                        spriteBatch.DrawString(Arial, ""+(int)food[c], new Vector2(355, 741), Color.White);
                    }
                    if (wood[c] > 0)
                    {
                        spriteBatch.Draw(res_icon, new Rectangle(330, 741, 16, 16), new Rectangle(16, 0, 16, 16), Color.White);
                        spriteBatch.DrawString(Arial, "" + (int)wood[c], new Vector2(355, 741), Color.White);
                    }
                    if (rock[c] > 0)
                    {
                        spriteBatch.Draw(res_icon, new Rectangle(330, 741, 16, 16), new Rectangle(32, 0, 16, 16), Color.White);
                        spriteBatch.DrawString(Arial, "" + (int)rock[c], new Vector2(355, 741), Color.White);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Pos and Rect are left as they are; MakeObject rewrites them.
        /// </summary>
        public void Reset()
        {
            //Resetoi ja resettaa kaiken
            for (int c = 0; c < 1000; c++)
            {
                wood[c] = 0;
                rock[c] = 0;
                food[c] = 0;
                id[c] = 0;
                elossa[c] = false;
                doitonce[c] = false;
                tuhoutumaton[c] = false;
                selected[c] = false;
                clicked[c] = false;
            }
            Game1.NatureLkm = 0;
        }
    }
}
