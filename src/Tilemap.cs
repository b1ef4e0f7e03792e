/*
 * Runs a 40 by 40 tile world: a ground layer, an overlay layer for roads and scenery, a fog layer
 * and two collision layers. UpdateMap is called each frame with the live buildings, villagers and
 * monsters. It rebuilds collision from scratch, joins road tiles into connected shapes, and dims
 * last frame's sight before revealing what the player's buildings and villagers see. It then
 * advances the day and night clock, fades the tint colours, decides victory or defeat, finds the
 * camera's corners for the minimap and, on level 99, runs a scripted tutorial. DrawMap and
 * DrawRoad then draw the layers tinted by that fog state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace deadbuild
{
    partial class Tilemap
    {
        /// <summary>
        /// Ground tile ids. In DrawMap, 0 to 13 are static, 14 to 49 are animated and also block
        /// movement, and 50 to 69 and 70 to 89 come from the tileset's second and third columns.
        /// </summary>
        public int[,] bg;
        /// <summary>
        /// Overlay tile ids. 10 to 49 are tall scenery drawn by DrawRoad, and 50 and above are
        /// roads, renumbered by UpdateMap to 50 to 60 by their connections. 1 to 9 block movement
        /// but are not drawn by either draw method here.
        /// </summary>
        public int[,] overlay;
        /// <summary>
        /// Fog state per tile: 2 is visible this frame and drawn with Vision, 1 was seen earlier
        /// and is drawn with Dark, and 0 is never drawn.
        /// </summary>
        public int[,] fogmap;
        /// <summary>
        /// Per-tile movement values rebuilt every update: 0 is free, 1 is road (or one tile of
        /// building 26), and 2 is blocked. Terrain and building footprints are both stamped here.
        /// </summary>
        public int[,] collisionmap;
        /// <summary>
        /// Holds the same terrain values as collisionmap but never receives building footprints, so
        /// it describes the bare map.
        /// </summary>
        public int[,] collisionmap2;

        /// <summary>
        /// The grid is 40 by 40, and the bounds checks in UpdateMap hard-code 39 as the last index,
        /// so changing these sizes means changing those checks too.
        /// </summary>
        private int row = 40;
        private int column = 40;

        public Vector2 FinalTarget;
        public Vector2 FinalTarget2;
        public Vector2 FinalTarget3;

        public int level;

        public int Tid;
        public int Tid2;
        public int Tid3;

        /// <summary>
        /// Animation column 0 to 3 for animated ground tiles. It advances every 0.4 seconds in
        /// DrawMap.
        /// </summary>
        public int frame;
        /// <summary>
        /// Game time in seconds at the current draw; aika2 keeps the time of the last frame step.
        /// </summary>
        private float aika;
        private float aika2;
        
        /// <summary>
        /// Inclusive lower and exclusive upper offsets of the square a villager reveals. They are
        /// overwritten for each villager in UpdateMap.
        /// </summary>
        private int fogX = -2;
        private int fogY = 3;
        
        public bool night;
        /// <summary>
        /// Current tints for visible and remembered tiles. They step one unit per channel per
        /// update toward the day or night target colours.
        /// </summary>
        public Color Vision;
        public Color Dark;
        public Color DayVision;
        public Color DayDark;
        public Color NightVision;
        public Color NightDark;
        /// <summary>
        /// Tints used only for animated ground tiles. They copy Vision and Dark except on level 7,
        /// where both are OrangeRed.
        /// </summary>
        public Color Vision1;
        public Color Dark1;

        /// <summary>
        /// TrueGameTime at the last switch between day and night. Time is the elapsed time since
        /// then, and it is compared against DayTime or NightTime.
        /// </summary>
        public float ResetTime;
        public float Time;
        public float DayTime;
        public float NightTime;

        /// <summary>
        /// Day counter that drops by one at each dawn. Once it reaches zero or below, unmet
        /// objectives cause defeat after 2 seconds of the current phase.
        /// </summary>
        public int Days;
        /// <summary>
        /// One-shot latch so the Days == 1 night extension is applied only once.
        /// </summary>
        private bool addtime;

        /// <summary>
        /// Inclusive lower and exclusive upper offsets of a building's sight square. They are reset
        /// at the start of every building iteration.
        /// </summary>
        private int mr;
        private int pr;

        /// <summary>
        /// Latched true once buildings.NoFogRes is seen, after which every tile is set visible on
        /// every update.
        /// </summary>
        private bool nofog;
        /// <summary>
        /// Set true at each dawn. Nothing in this class clears it.
        /// </summary>
        public bool newday;
        /// <summary>
        /// One-shot latch so LongDayRes extends DayTime only once.
        /// </summary>
        private bool once;

        public float SpawnTime;
        public float TextShowTime;
        private int SpawnedMonsters;
        public int id;

        public Vector2 SpawnPosition1;
        public Vector2 SpawnPositionRoam1;
        /// <summary>
        /// Wave tables of 100 by 30 entries. The spawn counters and ids that go with them are
        /// zeroed every daytime update in UpdateMap.
        /// </summary>
        public int[,] Wave;
        /// <summary>
        /// Messages indexed by the Days value. The level 99 script writes the current tutorial hint
        /// into WaveMsg[Days].
        /// </summary>
        public string[] WaveMsg;
        public bool nomorespawning;
        public bool Wave1_;

        public bool Victory;
        public bool Defeat;

        public bool DrawText;
        public bool onceinanight;
        public bool Sec30;

        public Vector2 SpawnPosition2;
        public Vector2 SpawnPositionRoam2;
        public int[,] Wave2;
        public bool nomorespawning2;
        public bool Wave2_;
        public int id2;
        public int SpawnedMonsters2;
        private float SpawnTime2;

        public Vector2 SpawnPosition3;
        public Vector2 SpawnPositionRoam3;
        public int[,] Wave3;
        public bool nomorespawning3;
        public bool Wave3_;
        public int id3;
        public int SpawnedMonsters3;
        private float SpawnTime3;

        /// <summary>
        /// Three objective flags. Victory requires all of them, and once the day counter runs out,
        /// any unset flag means defeat.
        /// </summary>
        public string Objective1;
        public string Objective2;
        public string Objective3;
        public bool Objective1_b;
        public bool Objective2_b;
        public bool Objective3_b;
        
        private bool fireflyPos;
        private int X2;
        private int Y2;
        private int X3;
        private int Y3;

        private int X4;
        private int Y4;
        private int X5;
        private int Y5;
        private int RX;
        private int RY;
        private int SX;
        private int SY;
        private float aika3;

        private bool water;

        private Vector2 RocketPos1;
        private Vector2 RocketLPos1;
        private bool Rocket1elossa;

        private Vector2 RocketPos2;
        private Vector2 RocketLPos2;
        private bool Rocket2elossa;

        private Vector2 RocketPos3;
        private Vector2 RocketLPos3;
        private bool Rocket3elossa;

        private Vector2 RocketPos4;
        private Vector2 RocketLPos4;
        private bool Rocket4elossa;

        private int RainBowX;
        private int RainBowY;
        private int raini;
        private int raiz;
        private bool rainbow;

        private int Lights;
        private int liz;

        private int NorthX;
        private int NorthY;
        private bool revontuli;

        private bool meteorite;

        private Vector2 LU;
        private Vector2 LD;
        private Vector2 RU;
        private Vector2 RD;

        /// <summary>
        /// Allocates every layer at 40 by 40 and the wave tables at 100 by 30, starts the tints at
        /// their day colours, and picks a random position for the rainbow.
        /// </summary>
        public Tilemap(Random Rand)
        {
            bg = new int[row, column];
            overlay = new int[row, column];
            fogmap = new int[row, column];
            collisionmap = new int[row, column];
            collisionmap2 = new int[row, column];

            DayVision = Color.White;
            DayDark = new Color(180, 180, 180);
            NightVision = new Color(140, 140, 200);
            NightDark = Color.MidnightBlue;
            Vision = DayVision;
            Dark = DayDark;

            Wave = new int[100, 30];
            WaveMsg = new string[100];
            Wave2 = new int[100, 30];
            Wave3 = new int[100, 30];

            RainBowX = Rand.Next(0, 1200);
            RainBowY = Rand.Next(100, 1000);
        }
        /// <summary>
        /// Switched on and off by the level 99 script together with its writes to WaveMsg[Days].
        /// </summary>
        public bool txtinfo;

        public int heroid;
        
        public void GenerateMap()
        {
            
        }
        /// <summary>
        /// Latch so the tutorial forces night only the first time the tower reaches level 2.
        /// </summary>
        private bool once99;
        /// <summary>
        /// The order of steps matters. Collision is rebuilt before buildings are stamped onto it,
        /// and fog is demoted from 2 to 1 before the reveals, so only tiles seen this frame stay
        /// bright. NoFogRes is applied after the reveals so it can override them, and level 99 runs
        /// last so its fog and collision edits are not erased until the next call.
        /// </summary>
        public void UpdateMap(Buildings buildings, Villager[] villager, Monster[] monster, Input input, float TrueGameTime, Random Rand, Camera cam)
        {
            // Clears both collision layers and recomputes them from terrain, so blocks left by
            // destroyed buildings disappear.
            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < column; c++)
                {
                    collisionmap[r, c] = 0;
                    collisionmap2[r, c] = 0;
                    // Ground ids 14 to 49, the same ids DrawMap animates, block movement.
                    if (bg[r, c] > 13 && bg[r, c] < 50)
                    {
                        collisionmap[r, c] = 2;
                        collisionmap2[r, c] = 2;
                    }
                    // Overlay 1 to 20 and 24 to 31 block, while 21 to 23 leave the tile free.
                    if (overlay[r, c] > 0 && overlay[r, c] <= 9)
                    {
                        collisionmap[r, c] = 2;
                        collisionmap2[r, c] = 2;
                    }
                    if (overlay[r, c] > 9 && overlay[r, c] < 21)
                    {
                        collisionmap[r, c] = 2;
                        collisionmap2[r, c] = 2; 
                    }
                    if (overlay[r, c] > 23 && overlay[r, c] <= 31)
                    {
                        collisionmap[r, c] = 2;
                        collisionmap2[r, c] = 2;
                    }

                    // Roads become 1, and because this check runs last, a road laid over blocking
                    // ground ends up as 1 rather than 2.
                    if (overlay[r, c] >= 50)
                    { 
                        collisionmap[r, c] = 1;
                        collisionmap2[r, c] = 1;
                    }
                }
            }

            // Stamps live buildings into collisionmap only. ids below 18 fill one tile, and larger
            // ones fill a 2 by 2 square whose top-left is TilePos.
            for (int i = 0; i < 300; i++)
            {
                if (buildings.elossa[i])
                {
                    if (buildings.id[i] < 18)
                    {
                        collisionmap[(int)buildings.TilePos[i].Y, (int)buildings.TilePos[i].X] = 2;
                    }
                    if (!(buildings.id[i] < 18))
                    {
                        collisionmap[(int)buildings.TilePos[i].Y, (int)buildings.TilePos[i].X] = 2;
                        collisionmap[(int)buildings.TilePos[i].Y, (int)buildings.TilePos[i].X + 1] = 2;

                        if (!(buildings.id[i] == 26))
                        {
                            collisionmap[(int)buildings.TilePos[i].Y + 1, (int)buildings.TilePos[i].X] = 2;
                        }
                        else
                        {
                            // For building id 26 the bottom-left tile gets the road value 1
                            // instead of 2, while its other three tiles stay blocked.
                            collisionmap[(int)buildings.TilePos[i].Y + 1, (int)buildings.TilePos[i].X] = 1;
                        }
                            
                            // The bottom-right tile of every large building is blocked, whatever
                            // its id.
                            collisionmap[(int)buildings.TilePos[i].Y + 1, (int)buildings.TilePos[i].X + 1] = 2;
                        
                    }
                }
            }
            
            // Picks a road piece from its four neighbours. Later checks override earlier ones, so
            // the most-connected pattern wins: up and right only gives 54, and adding down gives
            // 58 from the later check. Neighbours are tested as greater than 49, so rewriting a
            // tile within 50 to 60 does not change how its neighbours see it. A road with no road
            // neighbours keeps its current id.
            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < column; c++)
                {
                    if (overlay[r, c] >= 50)
                    {
                        if (overlay[r + 1, c] > 49 || overlay[r - 1, c] > 49) overlay[r, c] = 51;
                        if (overlay[r, c - 1] > 49 && overlay[r, c + 1] > 49) overlay[r, c] = 50;
                        if (overlay[r + 1, c] > 49 && overlay[r - 1, c] > 49) overlay[r, c] = 51;
                        if (overlay[r - 1, c] > 49 && overlay[r, c + 1] > 49) overlay[r, c] = 54;
                        if (overlay[r - 1, c] > 49 && overlay[r, c - 1] > 49) overlay[r, c] = 53;
                        if (overlay[r + 1, c] > 49 && overlay[r, c - 1] > 49) overlay[r, c] = 52;
                        if (overlay[r + 1, c] > 49 && overlay[r, c + 1] > 49) overlay[r, c] = 55;
                        if (overlay[r - 1, c] > 49 && overlay[r, c + 1] > 49 && overlay[r, c - 1] > 49) overlay[r, c] = 57;
                        if (overlay[r - 1, c] > 49 && overlay[r + 1, c] > 49 && overlay[r, c - 1] > 49) overlay[r, c] = 56;
                        if (overlay[r + 1, c] > 49 && overlay[r, c + 1] > 49 && overlay[r, c - 1] > 49) overlay[r, c] = 59;
                        if (overlay[r - 1, c] > 49 && overlay[r + 1, c] > 49 && overlay[r, c + 1] > 49) overlay[r, c] = 58;
                        if (overlay[r - 1, c] > 49 && overlay[r, c + 1] > 49 && overlay[r, c - 1] > 49 && overlay[r + 1, c] > 49) overlay[r, c] = 60;
                    }
                }
            }

            // Turns last frame's visible tiles into remembered ones. The reveals below then raise
            // only the tiles seen this frame back to 2.
            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < column; c++)
                {
                    if (fogmap[r, c] == 2) fogmap[r, c] = 1;
                }
            }
            
            // Walks 500 building slots, and on the first 100 iterations also one villager each,
            // marking what the player can see.
            for (int i = 0; i < 500; i++)
            {
                if (night)
                {
                    // Night gives offsets -2 to 2, a 5 by 5 square, and day gives -3 to 3, a 7 by
                    // 7 square.
                    mr = -2;
                    pr = 3;
                }
                else
                {
                    mr = -3;
                    pr = 4;
                }

                // The player's unfinished buildings reveal only their own footprint: one tile, or
                // the 2 by 2 square for ids 18 and up.
                if (buildings.elossa[i] && !buildings.buildingready[i] && buildings.color[i] == Game1.color && buildings.id[i] < 18)
                {
                    fogmap[(int)buildings.TilePos[i].Y, (int)buildings.TilePos[i].X] = 2;
                }
                else if (buildings.elossa[i] && !buildings.buildingready[i] && buildings.color[i] == Game1.color)
                {
                    fogmap[(int)buildings.TilePos[i].Y, (int)buildings.TilePos[i].X] = 2;
                    fogmap[(int)buildings.TilePos[i].Y, (int)buildings.TilePos[i].X + 1] = 2;
                    fogmap[(int)buildings.TilePos[i].Y + 1, (int)buildings.TilePos[i].X + 1] = 2;
                    fogmap[(int)buildings.TilePos[i].Y + 1, (int)buildings.TilePos[i].X] = 2;
                }
                
                // Finished, unhidden buildings reveal an area if they are the player's colour or
                // MediumPurple.
                if (buildings.elossa[i] && buildings.buildingready[i] && buildings.color[i] == Game1.color && !buildings.hidden[i] ||
                    buildings.elossa[i] && buildings.buildingready[i] && buildings.color[i] == Color.MediumPurple && !buildings.hidden[i])
                {
                    if (buildings.id[i] < 18)
                    {
                        // ids 13 and 14 shrink to offsets -1 to 1, a 3 by 3 square, at night. mr
                        // and pr are set again on the next iteration, so the change does not carry
                        // over.
                        if (buildings.id[i] >= 13 && buildings.id[i] <= 14 && night)
                        {
                            mr = -1;
                            pr = 2;
                        }
                        // ids 10 to 17 use the plain mr and pr square: 7 by 7 by day, 5 by 5 at
                        // night, or 3 by 3 for ids 13 and 14 at night.
                        if (buildings.id[i] > 9)
                        {
                            for (int c = mr; c < pr; c++)
                            {
                                for (int r = mr; r < pr; r++)
                                {
                                    if (buildings.TilePos[i].Y + r >= 0 && buildings.TilePos[i].Y + r <= 39 && buildings.TilePos[i].X + c >= 0 && buildings.TilePos[i].X + c <= 39)
                                        fogmap[(int)buildings.TilePos[i].Y + r, (int)buildings.TilePos[i].X + c] = 2;
                                }
                            }
                        }
                        else if (!buildings.RangeRes && buildings.id[i] < 9 && night)
                        {
                            // Widening the night range by one gives offsets -3 to 3, so ids below
                            // 9 without RangeRes see 7 by 7 both by night and by day.
                            for (int c = mr - 1; c < pr + 1; c++)
                            {
                                for (int r = mr - 1; r < pr + 1; r++)
                                {
                                    if (buildings.TilePos[i].Y + r >= 0 && buildings.TilePos[i].Y + r <= 39 && buildings.TilePos[i].X + c >= 0 && buildings.TilePos[i].X + c <= 39)
                                        fogmap[(int)buildings.TilePos[i].Y + r, (int)buildings.TilePos[i].X + c] = 2;
                                }
                            }
                        }
                        else if (!buildings.RangeRes && buildings.id[i] < 9 && !night)
                        {
                            // Daytime square for ids below 9 without RangeRes: offsets -3 to 3,
                            // also 7 by 7.
                            for (int c = mr; c < pr; c++)
                            {
                                for (int r = mr; r < pr; r++)
                                {
                                    if (buildings.TilePos[i].Y + r >= 0 && buildings.TilePos[i].Y + r <= 39 && buildings.TilePos[i].X + c >= 0 && buildings.TilePos[i].X + c <= 39)
                                        fogmap[(int)buildings.TilePos[i].Y + r, (int)buildings.TilePos[i].X + c] = 2;
                                }
                            }
                        }
                        else if (buildings.RangeRes && buildings.id[i] < 9)
                        {
                            // With RangeRes, ids below 9 see a fixed 9 by 9 square, offsets -4 to
                            // 4, day or night.
                            for (int c = -4; c < 5; c++)
                            {
                                for (int r = -4; r < 5; r++)
                                {
                                    if (buildings.TilePos[i].Y + r >= 0 && buildings.TilePos[i].Y + r <= 39 && buildings.TilePos[i].X + c >= 0 && buildings.TilePos[i].X + c <= 39)
                                        fogmap[(int)buildings.TilePos[i].Y + r, (int)buildings.TilePos[i].X + c] = 2;
                                }
                            }
                        }
                        
                    }
                    else
                    {
                        // Large buildings sit at offsets 0 and 1, so an inclusive upper bound
                        // centres the sight on the 2 by 2 footprint. By day the offsets run -3 to
                        // 4, three tiles beyond each side (8 by 8), and at night -2 to 3 (6 by 6).
                        for (int c = mr; c < pr + 1; c++)
                        {
                            for (int r = mr; r < pr + 1; r++)
                            {
                                if (buildings.TilePos[i].Y + r >= 0 && buildings.TilePos[i].Y + r <= 39 && buildings.TilePos[i].X + c >= 0 && buildings.TilePos[i].X + c <= 39)
                                    fogmap[(int)buildings.TilePos[i].Y + r, (int)buildings.TilePos[i].X + c] = 2;
                            }
                        }
                    }
                }

                if (i < 100)
                {
                    // Villagers with id up to 3 always see 5 by 5. Higher ids see 7 by 7 by day
                    // and 5 by 5 at night.
                    if (villager[i].id <= 3)
                    {
                        fogX = -2;
                        fogY = 3;
                    }
                    else if (villager[i].id > 3 && !night)
                    {
                        fogX = -3;
                        fogY = 4;
                    }
                    else
                    {
                        fogX = -2;
                        fogY = 3;
                    }
                    
                    if (villager[i].elossa && villager[i].color == Game1.color)
                    {
                        for (int c = fogX; c < fogY; c++)
                        {
                            for (int r = fogX; r < fogY; r++)
                            {
                                if (villager[i].TilePosition.Y + r >= 0 && villager[i].TilePosition.Y + r <= 39 && villager[i].TilePosition.X + c >= 0 && villager[i].TilePosition.X + c <= 39)
                                    fogmap[(int)villager[i].TilePosition.Y + r, (int)villager[i].TilePosition.X + c] = 2;
                            }
                        }
                        // By day, single tiles three steps away in each direction are added. This
                        // only widens the view of ids up to 3, since higher ids already cover
                        // offset 3.
                        if (!night)
                        {
                            if (villager[i].TilePosition.Y - 3 >= 0) fogmap[(int)villager[i].TilePosition.Y - 3, (int)villager[i].TilePosition.X] = 2;

                            if (villager[i].TilePosition.Y + 3 <= 39) fogmap[(int)villager[i].TilePosition.Y + 3, (int)villager[i].TilePosition.X] = 2;

                            if (villager[i].TilePosition.X + 3 <= 39) fogmap[(int)villager[i].TilePosition.Y, (int)villager[i].TilePosition.X + 3] = 2;

                            if (villager[i].TilePosition.X - 3 >= 0) fogmap[(int)villager[i].TilePosition.Y, (int)villager[i].TilePosition.X - 3] = 2;

                        }
                        // At night, higher villager ids add a three-tile strip three steps out on
                        // each side, so their 5 by 5 square becomes a rounded 7 by 7 shape without
                        // corners.
                        if (night && villager[i].id > 3)
                        {
                            for (int c = -1; c < 2; c++)
                            {
                                if (villager[i].TilePosition.Y - 3 >= 0 && villager[i].TilePosition.X + c >= 0 && villager[i].TilePosition.X + c <= 39) 
                                    fogmap[(int)villager[i].TilePosition.Y - 3, (int)villager[i].TilePosition.X + c] = 2;
                            }
                            for (int c = -1; c < 2; c++)
                            {
                                if (villager[i].TilePosition.Y + 3 <= 39 && villager[i].TilePosition.X + c >= 0 && villager[i].TilePosition.X + c <= 39) 
                                    fogmap[(int)villager[i].TilePosition.Y + 3, (int)villager[i].TilePosition.X + c] = 2;
                            }
                            for (int c = -1; c < 2; c++)
                            {
                                if (villager[i].TilePosition.X + 3 <= 39 && villager[i].TilePosition.Y + c >= 0 && villager[i].TilePosition.Y + c <= 39) 
                                    fogmap[(int)villager[i].TilePosition.Y + c, (int)villager[i].TilePosition.X + 3] = 2;
                            }                            
                            for (int c = -1; c < 2; c++)
                            {
                                if (villager[i].TilePosition.X - 3 >= 0 && villager[i].TilePosition.Y + c >= 0 && villager[i].TilePosition.Y + c <= 39) 
                                    fogmap[(int)villager[i].TilePosition.Y + c, (int)villager[i].TilePosition.X - 3] = 2;
                            }
                        }
                    }
                }
            }

            

            if (buildings.LongDayRes && !once)
            {
                DayTime = DayTime + 15;
                once = true;
            }
            // On the first update where Days equals 1, the night is lengthened by 60 seconds once.
            // On level 7 the same step shortens it by 50 instead (plus 60, minus 110).
            if (Days == 1 && !addtime)
            {
                NightTime = NightTime + 60;
                addtime = true;
                if (level == 7) NightTime = NightTime - 110;
            }
            
            // Time is the elapsed time of the current phase, because ResetTime is moved at each
            // switch.
            Time = TrueGameTime - ResetTime;

            // Dusk: restarts the phase clock and rolls the night's effects. Rand.Next(1, 8) yields
            // 1 to 7, so rainbow and water each come up about one night in seven, and revontuli
            // one in nine.
            if (Time > DayTime && !night)
            {
                night = true;
                ResetTime = TrueGameTime;
                Time = TrueGameTime - ResetTime;

                int x = Rand.Next(1, 8);
                if (x == 1) rainbow = true; else rainbow = false;
                int y = Rand.Next(1, 8);
                if (y == 1) water = true; else water = false;

                Lights = 0;

                int z = Rand.Next(1, 10);
                if (z == 1)
                {
                    revontuli = true;
                }
                else revontuli = false;

                NorthX = Rand.Next(0, 1200);
                NorthY = Rand.Next(100, 1000);

            }
            // Dawn: restarts the clock, counts one day down and raises newday. Water is rolled one
            // in nine here.
            if (Time > NightTime && night)
            {
                night = false;
                ResetTime = TrueGameTime;
                newday = true;
                Days--;
                Time = TrueGameTime - ResetTime;
                
                int y = Rand.Next(1, 10);
                if (y == 1) water = true; else water = false;

                // On level 0 the meteorite is set at the dawn on which Days drops to 19.
                if (level == 0 && Days == 19) meteorite = true;
                if (level == 3)
                {
                    // Level 3 moves the roaming spawn points each dawn: one along the top row, one
                    // along the left column and one along the bottom row. Rand.Next(0, 39) yields
                    // tiles 0 to 38, times 32 pixels.
                    SpawnPositionRoam1 = new Vector2(Rand.Next(0, 39) * 32, 1);
                    SpawnPositionRoam2 = new Vector2(32, Rand.Next(0, 39) * 32);
                    SpawnPositionRoam3 = new Vector2(Rand.Next(10, 39) * 32, 32 * 39);
                }
                
            }

            if (night)
            {
                // One step per channel per update. From White to NightVision, the red channel
                // takes 115 updates (255 to 140), and the other channels stop at their own targets
                // independently.
                if (Vision.R > NightVision.R) Vision.R -= 1;
                if (Vision.G > NightVision.G) Vision.G -= 1;
                if (Vision.B > NightVision.B) Vision.B -= 1;
                if (Dark.R > NightDark.R) Dark.R -= 1;
                if (Dark.G > NightDark.G) Dark.G -= 1;
                if (Dark.B > NightDark.B) Dark.B -= 1;
            }
            else
            {
                if (Vision.R < DayVision.R) Vision.R += 1;
                if (Vision.G < DayVision.G) Vision.G += 1;
                if (Vision.B < DayVision.B) Vision.B += 1;
                if (Dark.R < DayDark.R) Dark.R += 1;
                if (Dark.G < DayDark.G) Dark.G += 1;
                if (Dark.B < DayDark.B) Dark.B += 1;

                // All three spawners are reset on every daytime update, so each night's waves
                // start again from index 0.
                SpawnedMonsters = 0;
                id = 0;
                nomorespawning = false;
                Wave1_ = false;
                onceinanight = false;

                SpawnedMonsters2 = 0;
                id2 = 0;
                nomorespawning2 = false;
                Wave2_ = false;

                SpawnedMonsters3 = 0;
                id3 = 0;
                nomorespawning3 = false;
                Wave3_ = false;
            }

            // Once set, nofog stays on for the rest of the map.
            if (buildings.NoFogRes) nofog = true;
            if (nofog)
            {
                for (int r = 0; r < row; r++)
                {
                    for (int c = 0; c < column; c++)
                        fogmap[r, c] = 2;
                }
            }

            // Victory fires once, because Defeat and Victory are checked first. The unlocked level
            // advances only when the current level is the newest unlocked one and a higher level
            // exists.
            if (Objective1_b && Objective2_b && Objective3_b)
            {
                if (!Victory && !Defeat)
                {
                    Victory = true;
                    if (Game1.curlevel == Game1.level && Game1.maxlevel > Game1.level)
                    {
                        Game1.curlevel = Game1.curlevel + 1;
                    }
                    if (Game1.soundeffects) Game1.Victory_s.Play(Game1.volume_s, 0, 0);
                }
            }

            if (level != 7)
            {
                // Defeat comes when building slot 0 is gone, or when the days have run out (Days
                // at or below 0 and more than 2 seconds into a phase) while any objective is still
                // unset.
                if (!(buildings.elossa[0] && (!(Days <= 0 && Time > 2) || Objective1_b)
                    && (!(Days <= 0 && Time > 2) || Objective2_b) && (!(Days <= 0 && Time > 2) || Objective3_b)))
                {
                    if (!Defeat && !Victory && level >= 0)
                    {
                        Defeat = true;
                        if (Game1.soundeffects) Game1.Defeat_s.Play(Game1.volume_s, 0, 0);
                    }
                }
            }
            else
            {
                // Level 7 leaves out the building check, so there only the expired timer with an
                // unset objective causes defeat.
                if (!((!(Days <= 0 && Time > 2) || Objective1_b)
                    && (!(Days <= 0 && Time > 2) || Objective2_b) && (!(Days <= 0 && Time > 2) || Objective3_b)))
                {
                    if (!Defeat && !Victory && level > 0)
                    {
                        Defeat = true;
                        if (Game1.soundeffects) Game1.Defeat_s.Play(Game1.volume_s, 0, 0);
                    }
                }
            }

            // Level 5 also loses when building 5 is destroyed.
            if (level == 5 && !buildings.elossa[5] && !Defeat && !Victory)
            {
                Defeat = true;
                if (Game1.soundeffects) Game1.Defeat_s.Play(Game1.volume_s, 0, 0);
            }

            // Level 7 tints only animated ground tiles orange-red, while static tiles keep the
            // normal fade.
            if (level == 7)
            {
                Vision1 = Color.OrangeRed;
                Dark1 = Color.OrangeRed;
            }
            else
            {
                Vision1 = Vision;
                Dark1 = Dark;
            }

            // Screen corners for a 1024x768 view are mapped into world space through the inverted
            // camera matrix, then divided by 16, the world pixels per minimap pixel.
            Matrix inverseTransformationMatrix = Matrix.Invert(cam.get_transformation());
            LU = Vector2.Transform(new Vector2(0, 0), inverseTransformationMatrix);
            LD = Vector2.Transform(new Vector2(0, 768), inverseTransformationMatrix);
            RU = Vector2.Transform(new Vector2(1024, 0), inverseTransformationMatrix);
            RD = Vector2.Transform(new Vector2(1024, 768), inverseTransformationMatrix);
            LU = LU / 16;
            LD = LD / 16;
            RU = RU / 16;
            RD = RD / 16;
            
            
            #region ## level99
            // Tutorial script. Each rectangle is in world pixels, 32 per tile, and later steps
            // overwrite WaveMsg[Days], so the last matching hint in this sequence is the one kept.
            if (level == 99)
            {
                // Unlocks the camera once villager 0 stands exactly on column 19, row 5.
                if (villager[0].TilePosition == new Vector2(19, 5)) Game1.lockcamera = false;

                // The rectangle starts at pixel (576, 160) and is 128 by 96, covering tiles 18 to
                // 21 by 5 to 7.
                if (villager[0].Rect.Intersects(new Rectangle(18*32, 5 * 32, 128, 96)))
                {
                    txtinfo = true;
                    WaveMsg[Days] = "Move camera with:\n mouse, arrow keys\n or clicking minimap";
                }
                if (villager[0].Rect.Intersects(new Rectangle(18 * 32, 14 * 32, 128, 96)))
                {
                    txtinfo = false;
                }

                if (villager[0].Rect.Intersects(new Rectangle(475, 20 * 32, 128, 96)))
                {
                    txtinfo = true;
                    WaveMsg[Days] = "Right click to target monster\nor walk close enough \nto auto-attack";
                }
                if (!monster[0].elossa)
                {
                    txtinfo = false;
                }
                else
                {
                    // Blocks tiles (row 25, column 18) and (row 24, column 19) while monster 0
                    // lives. Collision is indexed row first, that is y then x.
                    collisionmap[25, 18] = 2;
                    collisionmap[24, 19] = 2;
                }

                if (!Objective1_b)
                {
                    // Keeps a patch around rows 30 to 32, columns 18 to 20, visible until
                    // objective 1 is met, because the fog pass above would otherwise leave it
                    // dark.
                    fogmap[30, 19] = 2;
                    fogmap[31, 19] = 2;
                    fogmap[30, 18] = 2;
                    fogmap[30, 20] = 2;
                    fogmap[31, 20] = 2;
                    fogmap[31, 18] = 2;
                    fogmap[32, 18] = 2;
                }

                // Reaching tiles 17 to 20 by 28 to 31 completes objective 1 and gives building
                // slot 0 and villagers 1 to 3 the player's colour.
                if (villager[0].Rect.Intersects(new Rectangle(17*32, 28*32, 128, 128)))
                {
                    Objective1_b = true;
                    buildings.color[0] = Game1.color;
                    villager[1].color = Game1.color;
                    villager[2].color = Game1.color;
                    villager[3].color = Game1.color;
                    txtinfo = true;
                    WaveMsg[Days] = "Make villagers from Hq\nYou need to collect more food\nfrom berrybushes to be able\nto make villagers";
                }
                // After objective 1 this keeps the hint shown, overriding the earlier switch-offs
                // in this same update.
                if (Objective1_b) txtinfo = true;

                if (Game1.population >= Game1.maxpopulation)
                {
                    WaveMsg[Days] = "You need to build more houses\n to accomodiate more villagers.\nYou need wood for that\n(B) - (E) - Left click";
                }

                // Counts living villagers with id 1 among the first 100. Six or more completes
                // objective 2.
                int howmuchVillager=0;
                for (int i=0; i<100; i++)
                {
                    if (villager[i].id == 1 && villager[i].elossa) howmuchVillager++;
                }

                if (howmuchVillager >= 6)
                {
                    Objective2_b = true;
                    WaveMsg[Days] = "You need to collect rock\n for guntower\n go to top left with villagers\nand build the warehouse\n to return faster the minerals";
                }
                if (Objective2_b)
                {
                    for (int i = 0; i < 400; i++)
                    {
                        if (buildings.id[i] == 7 && buildings.elossa[i] && buildings.buildingready[i])
                        {
                            WaveMsg[Days] = "Build barracks (B) - (X)\nAfter that train warriors\n and use them to\n upgrade your guntower";
                            break;
                        }
                    }

                    // The first time a finished tower of id 7 reaches level 2, setting DayTime to
                    // 0 makes the next update switch to night. After that, only the night hint is
                    // shown.
                    for (int i = 0; i < 400; i++)
                    {
                        if (buildings.id[i] == 7 && buildings.elossa[i] && buildings.buildingready[i] && buildings.level[i] == 2 && !once99)
                        {
                            txtinfo = false;
                            DayTime = 0;
                            once99 = true;
                            break;
                        }
                        else if (buildings.id[i] == 7 && buildings.elossa[i] && buildings.buildingready[i] && buildings.level[i] == 2)
                        {
                            WaveMsg[Days] = "It's night!\nZombies are attacking\nthey are coming down the road\nyou need 1 more warrior";
                            break;
                        }
                    }

                    // A finished id 7 tower at level 3 completes objective 3. DayTime is set to 0
                    // on each such update, so every later day ends at once.
                    for (int i = 0; i < 400; i++)
                    {
                        if (buildings.id[i] == 7 && buildings.elossa[i] && buildings.buildingready[i] && buildings.level[i] == 3)
                        {
                            Objective3_b = true;
                            txtinfo = false;
                            DayTime = 0;
                            break;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Draws the ground layer, skipping fog 0. The tileset column is chosen by tile range and
        /// the row by the id, 32 pixels each. Animated tiles use frame as their column and the
        /// Vision1 and Dark1 tints.
        /// </summary>
        public void DrawMap(SpriteBatch spriteBatch, Texture2D tileset32, GameTime gameTime)
        {
            aika = (float)gameTime.TotalGameTime.TotalSeconds;
            // The frame steps when more than 0.4 seconds have passed since the last step, and
            // wraps from 4 to 0, so a full cycle is 1.6 seconds.
            if (aika > aika2 + 0.4f)
            {
                frame++;
                aika2 = aika;
            }
            if (frame > 3) frame = 0;

            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < column; c++)
                {
                    int A = bg[r, c];

                    if (A > 13 && A < 50 && fogmap[r, c] == 2) spriteBatch.Draw(tileset32, new Rectangle(c * 32, r * 32, 32, 32), new Rectangle(frame * 32, A * 32, 32, 32), Vision1);
                    if (A > 13 && A < 50 && fogmap[r, c] == 1) spriteBatch.Draw(tileset32, new Rectangle(c * 32, r * 32, 32, 32), new Rectangle(frame * 32, A * 32, 32, 32), Dark1);
                    // Static ids 0 to 13 use column 0 with the regular tints.
                    if (A <= 13 && fogmap[r, c] == 2) spriteBatch.Draw(tileset32, new Rectangle(c * 32, r * 32, 32, 32), new Rectangle(0, A * 32, 32, 32), Vision);
                    else if (A <= 13 && fogmap[r, c] == 1) spriteBatch.Draw(tileset32, new Rectangle(c * 32, r * 32, 32, 32), new Rectangle(0, A * 32, 32, 32), Dark);

                    // ids 50 to 69 use column 1, row A minus 50. For example, A = 52 reads source
                    // (32, 64).
                    if (A >= 50 && A < 70 && fogmap[r, c] == 2) spriteBatch.Draw(tileset32, new Rectangle(c * 32, r * 32, 32, 32), new Rectangle(1 * 32, (A - 50) * 32, 32, 32), Vision);
                    if (A >= 50 && A < 70 && fogmap[r, c] == 1) spriteBatch.Draw(tileset32, new Rectangle(c * 32, r * 32, 32, 32), new Rectangle(1 * 32, (A - 50) * 32, 32, 32), Dark);

                    // ids 70 to 89 use column 2, row A minus 70.
                    if (A >= 70 && A < 90 && fogmap[r, c] == 2) spriteBatch.Draw(tileset32, new Rectangle(c * 32, r * 32, 32, 32), new Rectangle(2 * 32, (A - 70) * 32, 32, 32), Vision);
                    if (A >= 70 && A < 90 && fogmap[r, c] == 1) spriteBatch.Draw(tileset32, new Rectangle(c * 32, r * 32, 32, 32), new Rectangle(2 * 32, (A - 70) * 32, 32, 32), Dark);
                }
            }
        }

        /// <summary>
        /// Draws the overlay layer, with the same fog rules as DrawMap.
        /// </summary>
        public void DrawRoad(SpriteBatch spriteBatch, Texture2D road, Texture2D nature)
        {
            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < column; c++)
                {
                    int A = overlay[r, c];

                    // Scenery ids 10 to 49 are 64 pixels tall and drawn 32 pixels higher, so they
                    // reach into the tile above. The source column in nature is A times 32.
                    if (fogmap[r, c] == 2 && A >= 10 && A < 50) spriteBatch.Draw(nature, new Rectangle(c * 32, (r * 32) - 32, 32, 64), new Rectangle(A * 32, 0, 32, 64), Vision);
                    if (fogmap[r, c] == 1 && A >= 10 && A < 50) spriteBatch.Draw(nature, new Rectangle(c * 32, (r * 32) - 32, 32, 64), new Rectangle(A * 32, 0, 32, 64), Dark);
                    
                    // Road ids 50 to 60, set by UpdateMap's joining step, pick road columns 0 to
                    // 10 from A minus 50.
                    if (A >= 50 && fogmap[r, c] == 2) spriteBatch.Draw(road, new Rectangle(c * 32, r * 32, 32, 32), new Rectangle((A - 50) * 32, 0, 32, 32), Vision);
                    if (A >= 50 && fogmap[r, c] == 1) spriteBatch.Draw(road, new Rectangle(c * 32, r * 32, 32, 32), new Rectangle((A - 50) * 32, 0, 32, 32), Dark);
                }
            }
        }
        
    }
}
