/*
 * Draws two views of the tile grid with one SpriteBatch: a minimap with 2 pixels per tile at
 * screen origin (226, 676), and a world-space overlay with 32 pixels per tile. Both views read the
 * same bg, overlay, fogmap and collisionmap arrays, indexed as [row, column]. In the minimap, each
 * cell gets its terrain colour, then any overlay colour, then a fog square. Monsters, buildings
 * and the frame of the LU/RD rectangle are drawn on top of that. DrawMapOver draws nature
 * highlights, overlay sprites tinted by fog value, and fog squares, and with help on it also
 * prints the collision values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace deadbuild
{
    partial class Tilemap
    {
        public void DrawTileMap(SpriteBatch spriteBatch, Texture2D square, Monster[] monster, Buildings buildings, SpriteFont Arial)
        {
            int i, j, b, a, f;
            // The outer loop runs over columns and the inner loop over rows, so the arrays are
            // read as [j, i]. Tile (i, j) maps to the pixel at 226 + 2i, 676 + 2j.
            for (i = 0; i < column; i++)
            {
                for (j = 0; j < row; j++)
                {
                    b = bg[j, i];
                    // Every bg value gets one colour: below 13, exactly 13, 14 to 49, 63, and any
                    // other value of 50 or more.
                    if (b < 13)
                    {
                        spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), new Color(26, 238, 41));
                    }
                    else
                    {
                        if ((b > 12) && (b < 14))
                        {
                            spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), new Color(205, 207, 57));
                        }
                        else
                        {
                            if ((b > 13) && (b < 50))
                            {
                                spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), Color.Blue);
                            }
                            else
                            {
                                if ((b > 49) && (b != 63))
                                {
                                    spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), new Color(163, 218, 56));
                                }
                                else
                                {
                                    if (b == 63)
                                    {
                                        spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), Color.WhiteSmoke);
                                    }
                                }
                            }
                        }
                    }
                    // Overlay values 0 and 21 to 23 draw nothing, so the terrain colour shows
                    // through.
                    a = overlay[j, i];
                    if ((a > 0) && (a < 11))
                    {
                        spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), Color.DarkGreen);
                    }
                    if ((a > 10) && (a < 16))
                    {
                        spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), Color.IndianRed);
                    }
                    if ((a > 15) && (a < 21))
                    {
                        spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), Color.Gray);
                    }
                    if ((a > 23) && (a <= 31))
                    {
                        spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), Color.Brown);
                    }
                    if (a >= 50)
                    {
                        spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), Color.DarkGray);
                    }
                    f = fogmap[j, i];
                    // Fog 0 covers the cell with opaque black. Fog 1 adds a faint dark square, and
                    // fog 2 draws nothing.
                    if (f == 0)
                    {
                        spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), new Color(0, 0, 0, 255));
                    }
                    if (f == 1) spriteBatch.Draw(square, new Rectangle(226 + (i * 2), 676 + (j * 2), 2, 2), new Color(5, 5, 5, 100));
                }
            }
            // Assumes at least 100 monsters. Each active one must have a tile position inside
            // fogmap's bounds, or the index throws. A monster shows only on cells with fog value
            // 2.
            for (i = 0; i < 100; i++)
            {
                if (monster[i].elossa && (fogmap[(int)monster[i].TilePosition.Y, (int)monster[i].TilePosition.X] == 2))
                {
                    spriteBatch.Draw(square, new Rectangle(226 + (int)monster[i].TilePosition.X * 2, 676 + (int)monster[i].TilePosition.Y * 2, 2, 2), Color.Red);
                }
            }
            // Assumes at least 250 building slots.
            for (i = 0; i < 250; i++)
            {
                if ((buildings.elossa[i] && (buildings.id[i] < 18)) && (!buildings.hidden[i]))
                {
                    spriteBatch.Draw(square, new Rectangle(226 + (int)buildings.TilePos[i].X * 2, 676 + (int)buildings.TilePos[i].Y * 2, 2, 2), buildings.color[i]);
                    // continue skips the large-building check, which could not match anyway
                    // because id is below 18 here.
                    continue;
                }
                // Buildings with id 18 or above are drawn whether or not they are hidden. Four 2x2
                // squares at offsets 0 and +1 cover a 3x3-pixel block that sits one pixel higher.
                // For tile (5, 5) the block spans x 236 to 238 and y 685 to 687.
                if (buildings.elossa[i] && (buildings.id[i] >= 18))
                {
                    spriteBatch.Draw(square, new Rectangle(226 + (int)buildings.TilePos[i].X * 2, 676 + (int)buildings.TilePos[i].Y * 2, 2, 2), buildings.color[i]);
                    spriteBatch.Draw(square, new Rectangle(226 + (int)buildings.TilePos[i].X * 2, 675 + (int)buildings.TilePos[i].Y * 2, 2, 2), buildings.color[i]);
                    spriteBatch.Draw(square, new Rectangle(227 + (int)buildings.TilePos[i].X * 2, 675 + (int)buildings.TilePos[i].Y * 2, 2, 2), buildings.color[i]);
                    spriteBatch.Draw(square, new Rectangle(227 + (int)buildings.TilePos[i].X * 2, 676 + (int)buildings.TilePos[i].Y * 2, 2, 2), buildings.color[i]);
                }
            }
            // The rectangle is LU to RD shifted by the minimap origin. For example, LU (10, 20)
            // and RD (50, 60) give x 236, y 696, width 40 and height 40.
            Rectangle rectangle = new Rectangle(226 + (int)LU.X, 676 + (int)LU.Y, (int)RD.X - (int)LU.X, (int)RD.Y - (int)LU.Y);
            // Edges are drawn one texture draw per pixel, and only strictly inside the 80x80 band
            // from 226 to 306 and 676 to 756. An edge lying on or past the band border is skipped.
            for (i = rectangle.Left; i < rectangle.Right; i++)
            {
                if (((i > 226) && (i < 306)) && (rectangle.Top > 676))
                {
                    spriteBatch.Draw(square, new Vector2(i, rectangle.Top), Color.White);
                }
                if (((i > 226) && (i < 306)) && (rectangle.Bottom < 756))
                {
                    spriteBatch.Draw(square, new Vector2(i, rectangle.Bottom), Color.White);
                }
            }
            for (i = rectangle.Top; i < rectangle.Bottom; i++)
            {
                if (((i > 676) && (i < 756)) && (rectangle.Left > 226))
                {
                    spriteBatch.Draw(square, new Vector2(rectangle.Left, i), Color.White);
                }
                if (((i > 676) && (i < 756)) && (rectangle.Right < 306))
                {
                    spriteBatch.Draw(square, new Vector2(rectangle.Right, i), Color.White);
                }
            }
        }


        public void DrawMapOver(SpriteBatch spriteBatch, Texture2D nature, Texture2D square, Texture2D square_open, SpriteFont Arial, bool help, Nature naturez, Random Rand)
        {
            int i, j, g, c;
            for (i = 0; i < Game1.NatureLkm; i++)
            {
                if (naturez.clicked[i])
                {
                    // The 36x36 frame starts 2 pixels before the 32-pixel tile, so 2 pixels show
                    // on each side.
                    spriteBatch.Draw(square_open, new Rectangle((int)naturez.Pos[i].X * 32 - 2, (int)naturez.Pos[i].Y * 32 - 2, 36, 36), Color.LightGreen);
                }
            }
            for (i = 0; i < row; i++)
            {
                for (j = 0; j < column; j++)
                {
                    g = overlay[i, j];
                    if ((fogmap[i, j] == 2) && (g < 10))
                    {
                        // The overlay value picks a 32x64 column of the nature sheet, so only
                        // values below 10 are drawn. The sprite starts one tile higher so its top
                        // half rises above its own tile. Fog 2 tints it with Vision and fog 1 with
                        // Dark.
                        spriteBatch.Draw(nature, new Rectangle(j * 32, i * 32 - 32, 32, 64), new Rectangle(g * 32, 0, 32, 64), Vision);
                    }
                    if ((fogmap[i, j] == 1) && (g < 10))
                    {
                        spriteBatch.Draw(nature, new Rectangle(j * 32, i * 32 - 32, 32, 64), new Rectangle(g * 32, 0, 32, 64), Dark);
                    }
                    if (fogmap[i, j] == 0)
                    {
                        // Fog 0 squares are 40x40 and offset by -4, so each overlaps its
                        // neighbours by 4 pixels. The overlaps stack their alpha of 85.
                        if (!Game1.Gradient) spriteBatch.Draw(square,new Rectangle(j * 32 - 4, i * 32 - 4, 40, 40),new Rectangle(0, 0, square.Width, square.Height),new Color(0, 0, 0, 85));
                        else
                        {
                            // The gradient puts the row and column indices into colour channels.
                            // For row 3, column 7, case 0 gives (0, 3, 7, 85). Values above 255
                            // are clamped by the int Color constructor. A gradientID outside 0 to
                            // 3 draws no fog square.
                            switch (Game1.gradientID)
                            {
                                case 0:
                                    spriteBatch.Draw(square, new Rectangle(j * 32 - 4, i * 32 - 4, 40, 40), new Rectangle(0, 0, square.Width, square.Height), new Color(0, i, j, 85));
                                    break;
                                case 1:
                                    spriteBatch.Draw(square, new Rectangle(j * 32 - 4, i * 32 - 4, 40, 40), new Rectangle(0, 0, square.Width, square.Height), new Color(i, j, j, 85));
                                    break;
                                case 2:
                                    spriteBatch.Draw(square, new Rectangle(j * 32 - 4, i * 32 - 4, 40, 40), new Rectangle(0, 0, square.Width, square.Height), new Color(j, i, 0, 85));
                                    break;
                                case 3:
                                    spriteBatch.Draw(square, new Rectangle(j * 32 - 4, i * 32 - 4, 40, 40), new Rectangle(0, 0, square.Width, square.Height), new Color(j, 0, i, 85));
                                    break;
                            }
                        }
                    }
                }
            }
            if (help)
            {
                for (i = 0; i < row; i++)
                {
                    for (j = 0; j < column; j++)
                    {
                        // The raw collision value is printed at the tile's top-left corner: white
                        // for 0, orange for 1, red for anything else.
                        c = collisionmap[i, j];
                        if (c == 0)
                        {
                            spriteBatch.DrawString(Arial, "" + c, new Vector2(j * 32, i * 32), Color.White);
                        }
                        else
                        {
                            if (c == 1)
                            {
                                spriteBatch.DrawString(Arial, "" + c, new Vector2(j * 32, i * 32), Color.Orange);
                            }
                            else
                            {
                                spriteBatch.DrawString(Arial, "" + c, new Vector2(j * 32, i * 32), Color.Red);
                            }
                        }
                    }
                }
            }
        }
    }
}
