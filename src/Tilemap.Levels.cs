/*
 * Builds each playable map on a 40x40 tile grid. Every public level calls Begin to set its
 * counters and repaint the ground, then places the village (the tutorial places its pieces by
 * hand). It lays roads with overlay id 50 that end at the final target, scatters nature objects
 * and places critters. Last it fills the wave tables, the resources and the objective texts.
 * Village records the HQ tile in hqX and hqY, which Scatter and the random level's object loop
 * read, so in every level that uses them Village runs first.
 */
using System;
using Microsoft.Xna.Framework;

namespace deadbuild
{
    /// <summary>
    /// The level builders. Each runs on the state Game1 has just reset and lays out the 40x40 map,
    /// the buildings (slot 0 HQ, slots 1-3 its hidden towers, slot 4 the crystal mine), the units
    /// (villager slot 0 the hero), the night waves and the mission texts.
    /// </summary>
    partial class Tilemap
    {
        /// <summary>
        /// The HQ tile, written only by Village and read to keep a 9x9 square around the HQ free of
        /// scattered objects.
        /// </summary>
        int hqX, hqY;

        /// <summary>
        /// Sets the level id, the night count and the day and night lengths, unlocks the camera and
        /// replaces the wave messages with 100 empty slots. It then gives every tile ground id
        /// ground and clears its overlay and fog, so no tile keeps state from an earlier map.
        /// </summary>
        void Begin(int lvl, int days, float day, float night, int ground)
        {
            level = lvl;
            Days = days;
            DayTime = day;
            NightTime = night;
            ResetTime = 0;
            Game1.lockcamera = false;
            WaveMsg = new string[100];
            for (int r = 0; r < row; r++)
                for (int c = 0; c < column; c++)
                {
                    bg[r, c] = ground;
                    overlay[r, c] = 0;
                    fogmap[r, c] = 0;
                }
        }

        /// <summary>
        /// A gatherable or fixed nature object on an empty walkable tile.
        /// </summary>
        void Obj(Nature nature, int x, int y, int id)
        {
            // Ground ids 14 to 49 (14 is the lake in the tutorial and the random map) refuse the
            // object, and so does any tile that already has an overlay, roads included. A refusal
            // returns before the counter moves.
            if (overlay[y, x] != 0 || bg[y, x] > 13 && bg[y, x] < 50) return;
            overlay[y, x] = id;
            // The post-increment hands the current nature slot to the object and then advances, so
            // slots follow placement order, which Level4 relies on.
            nature.MakeObject(x, y, id, Game1.NatureLkm++);
        }

        /// <summary>
        /// A road down (or up) column x1 from row y1 to y2, then along row y2 to column x2.
        /// </summary>
        void Road(int x1, int y1, int x2, int y2)
        {
            // Both ends are inclusive, and the corner (x1, y2) is written twice. Example: Road(38,
            // 20, 8, 20) marks only (38, 20) in the first loop and all of row 20 from column 8 to
            // 38 in the second. Overlay is indexed [row, column], and 50 overwrites whatever was
            // there.
            for (int y = Math.Min(y1, y2); y <= Math.Max(y1, y2); y++) overlay[y, x1] = 50;
            for (int x = Math.Min(x1, x2); x <= Math.Max(x1, x2); x++) overlay[y2, x] = 50;
        }

        /// <summary>
        /// Trees, bushes and rocks at random free tiles at least 5 tiles from the HQ.
        /// </summary>
        void Scatter(Nature nature, Random Rand, int id1, int id2, int count)
        {
            for (int i = 0; i < count; i++)
            {
                int x = Rand.Next(1, 39), y = Rand.Next(1, 39);
                // Next's upper bound is exclusive, so the border never gets an object. A tile more
                // than 4 tiles off the HQ on either axis is tried; refused draws are not retried,
                // so count is a ceiling, not the number placed.
                if (Math.Abs(x - hqX) > 4 || Math.Abs(y - hqY) > 4) Obj(nature, x, y, Rand.Next(id1, id2 + 1));
            }
        }

        /// <summary>
        /// HQ at tile (hx, hy), its three hidden towers, the crystal mine at (mx, my), the hero and
        /// villagers beside the HQ; the waves' target is the road tile below the HQ.
        /// </summary>
        void Village(Buildings buildings, Villager[] villager, Astar[] astar, int hx, int hy, int mx, int my, int villagers)
        {
            hqX = hx;
            hqY = hy;
            // Creation order fixes the building slots: the HQ (id 18) comes first, then three
            // hidden, transparent id-6 towers on the tiles right of, below and diagonal to the HQ
            // tile, then the mine (id 26).
            buildings.MakeBuilding(18, new Vector2(hx * 32, hy * 32), true, false, Game1.color);
            buildings.MakeBuilding(6, new Vector2(hx * 32 + 32, hy * 32), true, true, Color.Transparent);
            buildings.MakeBuilding(6, new Vector2(hx * 32, hy * 32 + 32), true, true, Color.Transparent);
            buildings.MakeBuilding(6, new Vector2(hx * 32 + 32, hy * 32 + 32), true, true, Color.Transparent);
            buildings.MakeBuilding(26, new Vector2(mx * 32, my * 32), true, false, Game1.color);
            // The hero starts two tiles right of and three tiles below the HQ tile's corner. Each
            // MakeVillager call uses the current Game1.VillagerLkm slot together with the matching
            // astar entry.
            Vector2 hero = new Vector2(hx * 32 + 64, hy * 32 + 96);
            villager[Game1.VillagerLkm].MakeVillager(heroid, hero, hero, false, astar[Game1.VillagerLkm]);
            for (int i = 0; i < villagers; i++)
            {
                // Villagers line up in the column left of the HQ, one per row from hy down. With
                // Level1's HQ at (8, 18) and 3 villagers, they stand at tiles (7, 18), (7, 19) and
                // (7, 20).
                Vector2 pos = new Vector2(hx * 32 - 32, hy * 32 + i * 32);
                villager[Game1.VillagerLkm].MakeVillager(1, pos, pos, false, astar[Game1.VillagerLkm]);
            }
            // All three routes end on tile (hx, hy + 2), where each level's roads meet; a level
            // that needs another end overwrites one of them afterwards.
            FinalTarget = FinalTarget2 = FinalTarget3 = new Vector2(hx * 32, hy * 32 + 64);
            Camera.Position = new Vector2(hx * 32 + 32, hy * 32 + 32);
        }

        void Critters(Critter[] critter, Astar[] astar, Random Rand, int kind, int count)
        {
            for (int i = 0; i < count; i++)
            {
                Vector2 pos = new Vector2(Rand.Next(2, 38) * 32, Rand.Next(2, 38) * 32);
                critter[i].MakeCritter(kind, pos, pos, astar[i + 80]);
            }
        }

        /// <summary>
        /// count of monster type on the first night, growing by grow each later night.
        /// </summary>
        void Add(int[,] wave, int type, int count, int grow)
        {
            // The first night is d = Days, counting down to the last at d = 1. Example: Level1 has
            // Days 5, so Add(Wave, 1, 3, 2) gives d = 5, 4, 3, 2, 1 the counts 3, 5, 7, 9 and 11
            // of type 1.
            for (int d = Days; d >= 1; d--) wave[d, type] = count + grow * (Days - d);
        }

        void Resources(float wood, float food, float rock, float crystal)
        {
            Game1.wood = wood;
            Game1.food = food;
            Game1.rock = rock;
            Game1.crystal = crystal;
        }

        public void Level1(Nature nature, Buildings buildings, Villager[] villager, Astar[] astar, Critter[] critter, GameTime gameTime, Random Rand)
        {
            Begin(1, 5, 150, 60, 0);
            Village(buildings, villager, astar, 8, 18, 30, 6, 3);
            SpawnPosition1 = new Vector2(38 * 32, 20 * 32);
            Road(38, 20, 8, 20);
            Scatter(nature, Rand, 1, 5, 160);
            Scatter(nature, Rand, 11, 13, 40);
            Scatter(nature, Rand, 16, 17, 30);
            Critters(critter, astar, Rand, 1, 6);
            Add(Wave, 1, 3, 2);
            Add(Wave, 2, 0, 1);
            // WaveMsg uses the same countdown index as the waves: with Days 5, index 5 is the
            // first night and index 1 the last.
            WaveMsg[5] = "Zombies are coming from the east!\nBuild towers by the road.";
            WaveMsg[1] = "The last night!\nHold the Headquarters.";
            Resources(150, 150, 150, 0);
            Objective1 = "Survive 5 nights";
            Objective2 = "Find the crystal path: road the mine to the HQ";
            Objective3 = "Keep your Headquarters";
        }

        public void Level2(Nature nature, Buildings buildings, Villager[] villager, Astar[] astar, Critter[] critter, GameTime gameTime, Random Rand)
        {
            Begin(2, 6, 150, 70, 0);
            Village(buildings, villager, astar, 17, 17, 30, 9, 3);
            // Joins the mine at (30, 9) to the HQ: the road runs down column 29 from row 9 to row
            // 19, then west along row 19 to the final target at column 17.
            Road(29, 9, 17, 19);
            SpawnPosition1 = new Vector2(38 * 32, 19 * 32);
            SpawnPosition2 = new Vector2(24 * 32, 1 * 32);
            SpawnPosition3 = new Vector2(24 * 32, 38 * 32);
            Road(38, 19, 17, 19);
            Road(24, 1, 17, 19);
            Road(24, 38, 17, 19);
            Scatter(nature, Rand, 1, 5, 150);
            Scatter(nature, Rand, 11, 13, 50);
            Scatter(nature, Rand, 16, 17, 40);
            Critters(critter, astar, Rand, 2, 6);
            Add(Wave, 1, 3, 1);
            Add(Wave2, 1, 2, 1);
            Add(Wave2, 2, 0, 1);
            Add(Wave3, 4, 1, 1);
            WaveMsg[6] = "They come from the east,\nthe north and the south!";
            Resources(200, 200, 150, 50);
            Objective1 = "Survive 6 nights with the Headquarters";
            Objective2 = "Research Marco Polo at the School of Magic";
            Objective3 = "Hold 200 of every resource";
        }

        public void Level3(Nature nature, Buildings buildings, Villager[] villager, Astar[] astar, Critter[] critter, GameTime gameTime, Random Rand)
        {
            Begin(3, 6, 150, 70, 13);
            Village(buildings, villager, astar, 18, 18, 27, 12, 4);
            Road(26, 12, 18, 20);
            SpawnPosition1 = new Vector2(38 * 32, 20 * 32);
            SpawnPosition2 = new Vector2(1 * 32, 20 * 32);
            Road(38, 20, 18, 20);
            Road(1, 20, 18, 20);
            SpawnPositionRoam1 = new Vector2(20 * 32, 32);
            SpawnPositionRoam2 = new Vector2(32, 8 * 32);
            SpawnPositionRoam3 = new Vector2(30 * 32, 38 * 32);
            Scatter(nature, Rand, 6, 6, 60);
            Scatter(nature, Rand, 8, 8, 60);
            Scatter(nature, Rand, 11, 13, 40);
            Scatter(nature, Rand, 16, 17, 50);
            Critters(critter, astar, Rand, 3, 6);
            Add(Wave, 1, 3, 1);
            Add(Wave, 10, 1, 1);
            Add(Wave2, 2, 1, 1);
            Add(Wave2, 11, 0, 1);
            Add(Wave3, 15, 1, 1);
            Add(Wave3, 12, 0, 1);
            WaveMsg[6] = "Zombies from everywhere!\nWatch the minimap skulls.";
            WaveMsg[4] = "Betalisks fly over walls\nand shoot our villagers!";
            Resources(200, 200, 200, 50);
            Objective1 = "Survive 6 nights";
            Objective2 = "Zombies come from everywhere";
            Objective3 = "Beware the betalisks";
        }

        public void Level4(Nature nature, Buildings buildings, Villager[] villager, Astar[] astar, Critter[] critter, GameTime gameTime, Random Rand)
        {
            Begin(4, 6, 150, 70, 63);
            Village(buildings, villager, astar, 18, 22, 26, 16, 4);
            Road(25, 16, 18, 24);
            SpawnPosition1 = new Vector2(38 * 32, 24 * 32);
            Road(38, 24, 18, 24);
            // The road ahead runs north from the HQ's road; the landslide is nature slots 43 and 44.
            Road(16, 1, 18, 24);
            while (Game1.NatureLkm < 43) Scatter(nature, Rand, 7, 7, 1);
            // The road north runs down column 16 through rows 6 and 7, so its overlay is cleared
            // there to let Obj accept the two landslide objects. The loop before this stops at
            // exactly 43, because each single-try Scatter places at most one object, so these two
            // objects take slots 43 and 44.
            overlay[6, 16] = overlay[7, 16] = 0;
            Obj(nature, 16, 6, 16);
            Obj(nature, 16, 7, 17);
            Scatter(nature, Rand, 7, 7, 100);
            Scatter(nature, Rand, 11, 13, 40);
            Scatter(nature, Rand, 16, 17, 40);
            Critters(critter, astar, Rand, 4, 6);
            Add(Wave, 1, 4, 1);
            Add(Wave, 3, 0, 1);
            Add(Wave, 8, 0, 1);
            WaveMsg[6] = "Clear the landslide in the north\nbefore they overwhelm us!";
            Resources(200, 200, 100, 50);
            Objective1 = "Clear the landslide on the road north";
            Objective2 = "Keep your Headquarters";
            Objective3 = "";
        }

        public void Level5(Nature nature, Buildings buildings, Villager[] villager, Astar[] astar, Critter[] critter, GameTime gameTime, Random Rand)
        {
            Begin(5, 6, 150, 70, 0);
            Village(buildings, villager, astar, 10, 10, 20, 4, 4);
            Road(19, 4, 10, 12);
            // A second base (id 22), in purple, stands at tile (26, 26). The second route's final
            // target sits two rows below it, where the road from the south-east spawn ends.
            buildings.MakeBuilding(22, new Vector2(26 * 32, 26 * 32), true, false, Color.MediumPurple);
            SpawnPosition1 = new Vector2(38 * 32, 12 * 32);
            SpawnPosition2 = new Vector2(38 * 32, 28 * 32);
            FinalTarget2 = new Vector2(26 * 32, 28 * 32);
            Tid2 = 5;
            Road(38, 12, 10, 12);
            Road(38, 28, 26, 28);
            Scatter(nature, Rand, 1, 5, 200);
            Scatter(nature, Rand, 11, 13, 50);
            Scatter(nature, Rand, 16, 17, 30);
            Critters(critter, astar, Rand, 5, 6);
            Add(Wave, 1, 3, 1);
            Add(Wave, 5, 0, 1);
            Add(Wave2, 1, 3, 1);
            Add(Wave2, 4, 1, 1);
            WaveMsg[6] = "Orcs march with the undead!\nThe elves' base is in the south east.";
            Resources(200, 200, 150, 50);
            Objective1 = "Survive 6 nights";
            Objective2 = "Keep your Headquarters";
            Objective3 = "Keep the Elven Hq standing";
        }

        public void Level6(Nature nature, Buildings buildings, Villager[] villager, Astar[] astar, Critter[] critter, GameTime gameTime, Random Rand)
        {
            // Three nights, with 240 for the day and 120 for the night, on ground 70. Only 40
            // tries of ids 1..5 and 20 of ids 11..13 are made, so most of the land stays open.
            Begin(6, 3, 240, 120, 70);
            Village(buildings, villager, astar, 18, 18, 24, 12, 6);
            Road(23, 12, 18, 20);
            SpawnPosition1 = new Vector2(38 * 32, 20 * 32);
            Road(38, 20, 18, 20);
            SpawnPositionRoam1 = new Vector2(2 * 32, 2 * 32);
            SpawnPositionRoam2 = new Vector2(2 * 32, 37 * 32);
            SpawnPositionRoam3 = new Vector2(37 * 32, 2 * 32);
            Scatter(nature, Rand, 1, 5, 40);
            Scatter(nature, Rand, 11, 13, 20);
            Critters(critter, astar, Rand, 6, 4);
            // One big force on the last night.
            Wave[1, 1] = 15;
            // Only index 1, the last night, is written here, so the two earlier nights get nothing
            // from these lines.
            Wave[1, 10] = 10;
            Wave2[1, 11] = 10;
            Wave2[1, 13] = 5;
            Wave3[1, 12] = 10;
            Wave3[1, 14] = 5;
            WaveMsg[1] = "Here they come, all at once!\nHold the walls!";
            Resources(1000, 1000, 1000, 500);
            Objective1 = "Survive with the Headquarters";
            Objective2 = "Block the open land with buildings";
            Objective3 = "They come at 1 big force";
        }

        public void Level7(Nature nature, Buildings buildings, Villager[] villager, Astar[] astar, AiRoad[] airoad, GameTime gameTime, Random Rand, Monster[] monster)
        {
            Begin(7, 6, 150, 120, 0);
            Village(buildings, villager, astar, 8, 26, 14, 32, 5);
            Road(13, 32, 8, 28);
            SpawnPosition1 = new Vector2(32 * 32, 8 * 32);
            Road(32, 8, 8, 28);
            // The overmind sits on the road in monster slot 0.
            monster[0].MakeMonster(22, 0, new Vector2(32 * 32, 6 * 32), FinalTarget, airoad[100], astar[100], Rand);
            Scatter(nature, Rand, 1, 5, 120);
            Scatter(nature, Rand, 11, 13, 50);
            Scatter(nature, Rand, 16, 17, 50);
            Add(Wave, 1, 5, 1);
            Add(Wave, 3, 2, 1);
            // Type 20 comes on the second-to-last night and type 21 on the last.
            Wave[2, 20] = 1;
            Wave[1, 21] = 1;
            WaveMsg[6] = "Destroy the overmind\nbefore time runs out!";
            Resources(400, 400, 400, 200);
            Objective1 = "Kill the overmind (The BOSS)";
            Objective2 = "before the days run out";
            Objective3 = "";
        }

        public void Tutorial_Level(Nature nature, Buildings buildings, Villager[] villager, Astar[] astar, AiRoad[] airoad, GameTime gameTime, Random Rand, Monster[] monster)
        {
            // Day lasts until the guntower's first upgrade forces the night.
            Begin(99, 9, 100000, 90, 0);
            Game1.lockcamera = true;
            // The way south is the only way through the lake, and it narrows where the zombie stands.
            for (int y = 3; y < 27; y++)
                for (int c = 0; c < column; c++)
                    if (c < (y < 8 ? 19 : y < 23 ? 17 : 18) || c > (y < 15 ? 19 : 18)) bg[y, c] = 14;
            // No Village call here: the gray HQ sits at tile (18, 30), and the hero, villagers and
            // camera are placed one by one.
            buildings.MakeBuilding(18, new Vector2(18 * 32, 30 * 32), true, false, Color.Gray);
            Vector2 hero = new Vector2(19 * 32, 2 * 32);
            villager[Game1.VillagerLkm].MakeVillager(heroid, hero, hero, false, astar[Game1.VillagerLkm]);
            villager[Game1.VillagerLkm].MakeVillager_Color(1, new Vector2(20 * 32, 30 * 32), new Vector2(20 * 32, 30 * 32), false, astar[Game1.VillagerLkm], Color.Gray);
            villager[Game1.VillagerLkm].MakeVillager_Color(1, new Vector2(20 * 32, 31 * 32), new Vector2(20 * 32, 31 * 32), false, astar[Game1.VillagerLkm], Color.Gray);
            villager[Game1.VillagerLkm].MakeVillager_Color(1, new Vector2(18 * 32, 32 * 32), new Vector2(18 * 32, 32 * 32), false, astar[Game1.VillagerLkm], Color.Gray);
            // Monster slot 0 heads for tile (18, 2), beside the hero's start at (19, 2) north of
            // the lake.
            monster[0].MakeMonster(1, 0, new Vector2(18 * 32, 24 * 32), new Vector2(18 * 32, 2 * 32), airoad[100], astar[100], Rand);
            // The zombies come down the road from the east to the HQ.
            SpawnPosition1 = new Vector2(38 * 32, 33 * 32);
            FinalTarget = new Vector2(18 * 32, 32 * 32);
            // Marks column 38 from row 32 to 33, then row 32 from column 18 to 38, so the spawn on
            // row 33 steps onto a road that ends at the final target (18, 32).
            Road(38, 33, 18, 32);
            Add(Wave, 1, 3, 0);
            for (int x = 22; x < 34; x += 2)
            {
                // For x = 22, 24, ..., 32, row 27 gets ids 3, 5, 2, 4, 1, 3 and row 36 gets ids
                // 12, 11, 13, 12, 11, 13.
                Obj(nature, x, 27, 1 + x % 5);
                Obj(nature, x, 36, 11 + x % 3);
            }
            for (int x = 2; x < 9; x++)
                for (int y = 1; y < 3; y++)
                    Obj(nature, x, y, 16 + (x + y) % 2);
            Resources(100, 100, 0, 0);
            Camera.Position = hero;
            Objective1 = "Walk south and find your village";
            Objective2 = "Make 6 villagers";
            Objective3 = "Build a guntower and level it up to 3";
        }

        public void LevelRandom(Nature nature, Buildings buildings, Villager[] villager, Astar[] astar, AiRoad[] airoad, GameTime gameTime, Random Rand, Monster[] monster, Critter[] critter, PerlinNoise perlinNoise)
        {
            Begin(0, 49, 120, 70, 0);
            for (int r = 0; r < row; r++)
                for (int c = 0; c < column; c++)
                {
                    // Samples the middle of each 12x12 block of noise, so the noise grid must be
                    // at least 39 * 12 + 7 = 475 cells wide. Values below 0.38 become lake (14),
                    // values above 0.58 become ground 13, and the rest stay 0.
                    float v = perlinNoise.noise[r * 12 + 6, c * 12 + 6];
                    if (v < 0.38f) bg[r, c] = 14;
                    else if (v > 0.58f) bg[r, c] = 13;
                }
            // The HQ's surroundings and the roaming spawn corners are open ground.
            for (int r = 15; r < 25; r++)
                for (int c = 15; c < 27; c++) bg[r, c] = 0;
            // The block of rows 15-24 and columns 15-26, cleared just above, holds the HQ at (19,
            // 19) and the mine at (24, 16). The 3x3 corner blocks here, top-left, top-right and
            // bottom-left, hold the roaming spawns at (2, 2), (37, 2) and (2, 37).
            for (int r = 1; r < 4; r++)
                for (int c = 1; c < 4; c++) bg[r, c] = bg[r, 35 + c] = bg[35 + r, c] = 0;
            Village(buildings, villager, astar, 19, 19, 24, 16, 4);
            Road(23, 16, 19, 21);
            SpawnPosition1 = new Vector2(38 * 32, 21 * 32);
            SpawnPosition2 = new Vector2(22 * 32, 1 * 32);
            SpawnPosition3 = new Vector2(22 * 32, 38 * 32);
            Road(38, 21, 19, 21);
            Road(22, 1, 19, 21);
            Road(22, 38, 19, 21);
            SpawnPositionRoam1 = new Vector2(2 * 32, 2 * 32);
            SpawnPositionRoam2 = new Vector2(37 * 32, 2 * 32);
            SpawnPositionRoam3 = new Vector2(2 * 32, 37 * 32);
            for (int r = 1; r < 39; r++)
                for (int c = 1; c < 39; c++)
                {
                    float v = perlinNoise.noise[r * 12 + 6, c * 12 + 6];
                    if (Math.Abs(c - hqX) < 5 && Math.Abs(r - hqY) < 5) continue;
                    // Ids 1-5 come in the 0.45-0.53 band and ids 16-17 above 0.64, inside ground
                    // 13, each with a 1 in 3 chance. The roll is part of each test, so a tile
                    // whose roll fails falls through to the 1-in-40 chance of ids 11-13.
                    if (v > 0.45f && v < 0.53f && Rand.Next(0, 3) == 0) Obj(nature, c, r, Rand.Next(1, 6));
                    else if (v > 0.64f && Rand.Next(0, 3) == 0) Obj(nature, c, r, Rand.Next(16, 18));
                    else if (Rand.Next(0, 40) == 0) Obj(nature, c, r, Rand.Next(11, 14));
                }
            Critters(critter, astar, Rand, Rand.Next(1, 7), 6);
            // Night n of 49 (Days = 50 - n) grows by type.
            for (int d = Days; d >= 1; d--)
            {
                // n runs from 1 on the first night (d = 49) to 49 on the last (d = 1), and integer
                // division keeps the early nights small. n = 1 gives 2 of type 1 and none of the
                // rest; n = 49 gives 26 of type 1, 12 of type 10, 9 of type 2, 6 of type 8, 8 of
                // type 3 and 4 of type 15.
                int n = 50 - d;
                Wave[d, 1] = 2 + n / 2;
                Wave[d, 10] = n / 4;
                Wave2[d, 2] = n / 5;
                Wave2[d, 8] = n / 8;
                Wave3[d, 3] = n / 6;
                Wave3[d, 15] = n / 10;
            }
            Resources(200, 200, 100, 0);
            Objective1 = "Survive 49 nights";
            Objective2 = "Keep your Headquarters standing";
            Objective3 = "";
        }
    }
}
