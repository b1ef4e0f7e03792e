/*
 * Keeps buildings in up to 500 fixed slots held as parallel arrays, where index i of every
 * per-slot array describes one building, and per-type tables indexed by building id supply the
 * stats that MakeBuilding copies into a new slot. Each Update call handles, in order, build-menu
 * placement, selection, destruction and rubble, completion alerts, the crystal-mine road search,
 * tower firing and levelling, training at slot 0, research and market orders, and finally the
 * completion of timed jobs. The draw methods render buildings, bars and the side panel. DrawInfo
 * and DrawBuildMenu also set click flags and whatbuilding, which the next Update consumes, so
 * panel clicks act one call later. Slot 0, the first building made after Reset, is treated as the
 * headquarters for training, the road goal and villager spawns, and Reset empties the slots,
 * clears researches and puts back the cost cut made by the cost research.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace deadbuild
{
    /// <summary>
    /// Holds two groups of arrays. Per-slot state is sized 500 in the constructor and indexed by
    /// slot i. Per-type tables (costs, SetMaxHp and the names ending in 2) are indexed by building
    /// id, and MakeBuilding copies them into a slot. Loops over slots stop at different bounds
    /// (500, 400, 300 or 100), so a slot gets a given loop's processing or drawing only when it is
    /// below that loop's bound.
    /// </summary>
    class Buildings
    {

        /// <summary>
        /// Next free slot. MakeBuilding fills slot lkm and then increments it, so right after a
        /// placement lkm-1 is the slot just made, and Reset sets it back to 0. Slots are not reused
        /// before Reset, even after their building is destroyed.
        /// </summary>
        int lkm;                            //this keeps track of amount of buildings
        /// <summary>
        /// Type id picked in the build menu, with 0 meaning nothing is picked. It indexes the
        /// 51-entry cost tables, so every value assigned to it (1 to 50) stays inside them.
        /// </summary>
        int whatbuilding;                   //which building we are building
        /// <summary>
        /// Tower attack radius in world pixels. Update's firing loop sets it to 120, or to 150 once
        /// RangeRes is done, and Draw uses the current value as the radius of the range circles.
        /// </summary>
        int B_Range = 120;                  //buildings range

        /// <summary>
        /// buildmenu turns on placement in Update and the placement preview in Draw. voirakentaa
        /// tells whether the hovered tile can take whatbuilding and is recomputed on every Update
        /// while the menu is open. enoughresources tells whether all three costs are covered, but
        /// it is only recomputed while the cursor is inside the placement area.
        /// </summary>
        public bool buildmenu,voirakentaa,enoughresources;

        /// <summary>
        /// Cursor position in tile units: world pixels divided by 32 and kept as a float. Update
        /// clamps both parts to 0..39 so they can index tilemap arrays, and Draw places the preview
        /// and the warning text from it.
        /// </summary>
        Vector2 MousePos;
        /// <summary>
        /// count rises once per Draw call. Each time it passes 15 it resets to 0 and frame
        /// advances, and frame wraps from 2 back to 0. As a result, frame alternates between 0 and
        /// 1 every 16 calls and picks the sprite column of animated buildings.
        /// </summary>
        int frame,count;

        /// <summary>
        /// Sprite column per slot. MakeBuilding sets it to 0, and only houses (id 13) get a random
        /// 0, 1 or 2. Draw and DrawInfo turn that into a source X of skin*32.
        /// </summary>
        int[] skin;
        public int[] id;                    //for defining buildings
        public int[] rockcost;              //rock cost of making
        public int[] woodcost;              //wood ->
        public int[] crystalcost;           //crystal ->
        public int[] SetMaxHp;              //sethp for making building    
        /// <summary>
        /// Job code per slot: 1, 2, 3 and 14 train a villager, a warrior, a mage or the hero, and 4
        /// to 13 are researches. It is set when a job starts and read when make reaches maketime,
        /// and it keeps its value after the job ends.
        /// </summary>
        public int[] tehdaan;               //what are we making now? buildings
        /// <summary>
        /// Construction progress, on the same scale as maxhp. MakeBuilding starts it at 1, or at
        /// maxhp for buildings made ready, and once build reaches maxhp Update marks the slot
        /// ready.
        /// </summary>
        public float[] build;               //how long its taking to build
        public float[] hp;                  //healt points
        public float[] maxhp;               //max hp
        public float[] damage;              //units damage
        public float[] attackspeed;         //attack speed of unit
        public float[] damage2;             //damage setting for making them
        public float[] attackspeed2;        //attack speed setting for making them
        /// <summary>
        /// Game time before which the tower may not fire again. Update fires only while attacktime
        /// &lt; time and then sets it to time + attackspeed.
        /// </summary>
        public float[] attacktime;          //how long ago we attacked - attackspeed ->
        /// <summary>
        /// For Holytowers (id 3), Update raises this to 75 at level 2 and to 90 at level 3.
        /// </summary>
        public float[] armorpen;            //true dmg to armored is armorpen/100 * damage
        public float[] armorpen2;           //armorpen setting
        /// <summary>
        /// make, maketime and timezero time a job together. timezero is the start time, make is
        /// recomputed on each Update as time - timezero, and the job completes once make &gt;=
        /// maketime. Example: a job started at time 100 with maketime 25 completes on the first
        /// Update with time &gt;= 125.
        /// </summary>
        public float[] make;                //how long it takes us to make somehting
        public float[] maketime;            //set maketime when making something
        public float[] timezero;            //just for making
        public float[] speed;               //speed of arrow which unit shoots
        public float[] speed2;              //speed setting for arroww

        /// <summary>
        /// Marks a slot as occupied. Update clears it when hp falls to 0 or below, and a destroyed
        /// slot stays false until MakeBuilding fills slots again after Reset.
        /// </summary>
        public bool[] elossa;               //does this slot have a building?
        public bool[] selected;             //did we select unit?
        /// <summary>
        /// Copied from animated2 by MakeBuilding. In the constructor only the Workshop (id 20) sets
        /// animated2, so it is the one type whose 2x2 sprite Draw cycles with frame.
        /// </summary>
        public bool[] animated;             //if unit is animated
        public bool[] animated2;            //if unit is animated when setting
        /// <summary>
        /// Latches true once build reaches maxhp on a live slot, and only Reset clears it. Towers
        /// fire, and timed jobs complete, only while it is set.
        /// </summary>
        public bool[] buildingready;        //if building is ready

        /// <summary>
        /// Top-left tile of the building, taken from world pixels divided by 32 in MakeBuilding.
        /// Drawing and firing rebuild pixel positions as TilePos*32.
        /// </summary>
        public Vector2[] TilePos;           //position of tile          X = x-asento
        /// <summary>
        /// World-pixel destination handed to MakeVillager for units that this slot produces. It is
        /// set by a right click while an own HQ (18), Magic School (24) or Barracks (28) is
        /// selected.
        /// </summary>
        public Vector2[] RallyPoint;        //where units go after they are made

        /// <summary>
        /// World-pixel hit box: 32x32 for ids below 18 and 64x64 for ids from 18 up. Box selection
        /// and right-click targeting test against it, and DrawBar chooses the size of the selection
        /// marker from its width and height.
        /// </summary>
        public Rectangle[] Rect;            //buildings hit-rectangle
        /// <summary>
        /// Team colour given to MakeBuilding. Rally points, Delete, HQ training and Barracks
        /// commands act only on slots whose colour equals Game1.color, and Draw tints each sprite's
        /// team layer with it.
        /// </summary>
        public Color[] color;               //color of team      
        public string[] name;               //name of the building
        /// <summary>
        /// name2 is the per-type table set in the constructor. MakeBuilding copies name2[id] into
        /// name[slot], which DrawInfo shows and which is passed to makeroll.Add when construction
        /// completes.
        /// </summary>
        public string[] name2;              //settings for making it

        public bool[] hidden;               //is building hidden
        /// <summary>
        /// True while a timed job runs on the slot. Every training and research start requires it
        /// to be false, so a slot runs one job at a time, and the completion loop clears it when
        /// the job finishes.
        /// </summary>
        public bool[] making;               //are we making something
        /// <summary>
        /// Once a rally point is set, this stays true until Reset, and units produced by the slot
        /// get true instead of false as MakeVillager's fourth argument.
        /// </summary>
        public bool[] rally;                //is rally point on
        /// <summary>
        /// Recomputed on every Update. It is true while the right button is held over the building
        /// and a selected unit matches: unit id 1 matches any building, id 2 only Guntowers (7),
        /// and id 3 only ids up to 3. Draw outlines clicked buildings.
        /// </summary>
        public bool[] clicked;              //did we click the building
        /// <summary>
        /// Scratch colour for the upgrade glow, picked per tower type inside DrawTowerUpgrades.
        /// </summary>
        private Color color2;               //for chaning color
        /// <summary>
        /// Rubble flag. It is set when the building is destroyed and cleared once gameTime passes
        /// aika2 + 15, and Draw shows rubble from it even though the slot is no longer occupied.
        /// </summary>
        private bool[] tuhottu;             //if building has been destroyed
        /// <summary>
        /// Makes the completion alert play only once per slot. MakeBuilding presets it for
        /// buildings that are made already finished, so those stay silent.
        /// </summary>
        private bool[] once;                //for marks making sure alert is only played once
        /// <summary>
        /// Game time at which the slot was destroyed, which starts the 15-unit rubble timer.
        /// </summary>
        private float[] aika2;              //ending time of particle emmiter

        /// <summary>
        /// Tower level, from 1 to 3. MakeBuilding sets 1, and Update raises it each time all three
        /// garrison counts reach their maxima.
        /// </summary>
        public int[] level;                 //level of building
        /// <summary>
        /// Garrison counts, and their per-slot maxima copied from the Max*2 tables by MakeBuilding.
        /// This class only compares and zeroes the counts. A tower levels up when all three counts
        /// equal their maxima, so a maximum of 0 needs a count of 0.
        /// </summary>
        public int[] MageCount;             //how many mages are in tower
        public int[] MaxMage;               //maximum
        public int[] MaxMage2;              //setting for makin
        public int[] WarriorCount;          // -||-
        public int[] MaxWarrior;            // -||-
        public int[] MaxWarrior2;           // -||-
        public int[] VillagerCount;         // -||-
        public int[] MaxVillager;           // -||-
        public int[] MaxVillager2;          // -||-
        public int[] FoodCount;             //how may food have toy g otten to your hq
        /// <summary>
        /// Counts the road searches started for crystal mines. On every second search, Update sets
        /// airoad.reset and starts counting again.
        /// </summary>
        int reset;
        /// <summary>
        /// time holds the gameTime of the current Update and feeds every timing check. aika is the
        /// earliest time the next road search may start, so searches start at most once per unit of
        /// time.
        /// </summary>
        float time,aika;
        /// <summary>
        /// True while the road search reports reaching its goal from a crystal mine toward slot 0.
        /// Update sets it false each time a new search starts and whenever slot 0 is gone, and
        /// DrawInfo reports it.
        /// </summary>
        public bool crystalpathfound;
        /// <summary>
        /// Set by DrawInfo when the villager, warrior, mage or hero icon is clicked. Update treats
        /// each one like its key and clears it in the block that handles it, which runs only while
        /// slot 0 is selected, alive and in the player's colour.
        /// </summary>
        bool makeMage,makeVillager,makeWarrior,makeHero;
        /// <summary>
        /// The same kind of click flag, for the warrior button of a Barracks panel and the mage
        /// button of a Magic School panel. Update handles and clears them in its research loop.
        /// </summary>
        public bool makeMageSchool,makeWarriorSchool;
        
        //research marks
        public bool
        NoFogRes,   NoFogRes2,      NoFogResMouse,
        TrueDamRes, TrueDamRes2,    TrueDamResMouse,
        LongDayRes, LongDayRes2,    LongDayResMouse,
        RangeRes,   RangeRes2,      RangeResMouse,
        ToolsRes,   ToolsRes2,      ToolsResMouse,
        Tools2Res,  Tools2Res2,     Tools2ResMouse,
        CostRes,    CostRes2,       CostResMouse,
        HpRes,      HpRes2,         HpResMouse,
        PopRes ,    PopRes2,        PopResMouse,
        TrainRes,   TrainRes2,      TrainResMouse;

         //market mouse marks
        bool FoodMouse,WoodMouse,RockMouse;
        /// <summary>
        /// Screen hit boxes of the market's buy icons, built in the constructor. Update tests
        /// clicks against them, and DrawInfo draws the icons at the same spots.
        /// </summary>
        Rectangle Rock,Wood,Food;

        //for balancing minimarks
        int fcost=50,wcost=50,rcost=50;
        /// <summary>
        /// Set to true by the panel drawing methods whenever the mouse hovers an icon. This class
        /// never sets it back to false.
        /// </summary>
        public bool minibg;             //minimark background, for research maybe etc.

        /// <summary>
        /// Allocates the per-slot arrays with 500 entries and the type tables with 51 entries, for
        /// ids 0 to 50. The garrison tables get only 31 entries, which limits MakeBuilding to ids
        /// up to 30. The constructor then fills in the type stats, and anything not assigned for an
        /// id stays 0, false or null.
        /// </summary>
        public Buildings()
        {
            id = new int[500];
            hp = new float[500];
            maxhp = new float[500];
            build = new float[500];
            damage = new float[500];
            attackspeed = new float[500];
            armorpen = new float[500];
            elossa = new bool[500];
            selected = new bool[500];
            buildingready = new bool[500];
            TilePos = new Vector2[500];
            make = new float[500];
            maketime = new float[500];
            timezero = new float[500];
            Rect = new Rectangle[500];
            hidden = new bool[500];
            color = new Color[500];
            attacktime = new float[500];
            name = new string[500];
            making = new bool[500];
            tuhottu = new bool[500];
            aika2 = new float[500];
            once = new bool[500];
                rockcost = new int[51];
                woodcost = new int[51];
                crystalcost = new int[51];
            SetMaxHp        = new int[51];             
            damage2         = new float[51];
            attackspeed2    = new float[51];
            armorpen2       = new float[51];
            animated        = new bool[500];
            animated2       = new bool[51];
            name2           = new string[51];
                tehdaan     = new int[500];
            speed           = new float[500];
            speed2          = new float[51];
            RallyPoint      = new Vector2[500];
            rally           = new bool[500];
            clicked         = new bool[500];
            skin            = new int[500];

            level           = new int[500];               
            MageCount       = new int[500];             
            MaxMage         = new int[500];               
            WarriorCount    = new int[500];          
            MaxWarrior      = new int[500];
            MaxMage2        = new int[31];
            MaxWarrior2     = new int[31];        
            FoodCount       = new int[500];            
            VillagerCount   = new int[500];         
            MaxVillager     = new int[500];
            MaxVillager2    = new int[31];

            //MarketMouse
            Rock = new Rectangle(515, 705, 32, 32);
            // The market buttons sit on one row at y 705, 40 pixels apart: Food at 435, Wood at
            // 475 and Rock at 515.
            Food = new Rectangle(435, 705, 32, 32);
            Wood = new Rectangle(475, 705, 32, 32);

            // Firetower, id 1, chosen with key 1. attackspeed2 is the delay between shots, since
            // Update sets attacktime to time + attackspeed. With damage 7 and a delay of 1.5, it
            // deals at most 7 per 1.5 units of time before upgrades, and it levels up with one
            // mage and no other garrison.
            name2[1] = "Firetower";
            rockcost[1] = 0;
            crystalcost[1] = 150;
            woodcost[1] = 50;
            SetMaxHp[1] = 100;
            damage2[1] = 7;
            attackspeed2[1] = 1.5f;
            armorpen2[1] = 0;
            speed2[1] = 3f;
            MaxMage2[1] = 1;
            MaxWarrior2[1] = 0;
            MaxVillager2[1] = 0;

            // Icetower, id 2, chosen with key 2. woodcost[2] is left unassigned, so it costs 150
            // rock and 50 crystal only, and it needs one mage and one villager to level up.
            name2[2] = "Icetower";
            rockcost[2] = 150;
            crystalcost[2] = 50;
            SetMaxHp[2] = 100;
            damage2[2] = 11f;
            attackspeed2[2] = 2f;
            armorpen2[2] = 5;
            speed2[2] = 2f;
            MaxMage2[2] = 1;
            MaxVillager2[2] = 1;

            // Holytower, id 3, chosen with key 3. Its armor penetration starts at 65 and Update
            // raises it at levels 2 and 3, and it has damage 8 with a 0.75 delay between shots.
            name2[3] = "Holytower";
            SetMaxHp[3] = 100;
            armorpen2[3] = 65f;
            damage2[3] = 8f;
            attackspeed2[3] = 0.75f;
            speed2[3] = 4f;
            MaxWarrior2[3] = 0;
            MaxVillager2[3] = 0;
            MaxMage2[3] = 1;
            rockcost[3] = 100;
            crystalcost[3]=100;
            
            SetMaxHp[5] = 50;
           
            // Arrowtower, id 6, reached by key 4 in the build menu. It has the shortest delay
            // between shots (0.45) and needs one villager to level up.
            name2[6] = "Arrowtower";
            SetMaxHp[6] = 100;
            damage2[6] = 6;
            attackspeed2[6] = 0.45f;
            speed2[6] = 6f;
            MaxVillager2[6] = 1;
            rockcost[6] = 50;
            woodcost[6] = 100;

            // Guntower, id 7, reached by key 5. It is the only tower type that a selected unit of
            // id 2 can target with a right click, and it levels up with one warrior.
            name2[7] = "Guntower";
            SetMaxHp[7] = 100;
            armorpen2[7] = 65f;
            damage2[7] = 10;
            attackspeed2[7] = 1f;
            speed2[7] = 5f;
            MaxVillager2[7] = 0;
            MaxWarrior2[7] = 1;
            rockcost[7] = 125;
            woodcost[7] = 50;

            // House, id 13. Its id is below 18, so it occupies one tile, and MakeBuilding gives it
            // a random skin.
            name2[13] = "House";
            woodcost[13] =75;
            SetMaxHp[13] = 75;

            // Warehouse, id 14: one tile, costing 50 wood.
            name2[14] = "Warehouse";
            woodcost[14] = 50;
            SetMaxHp[14] = 125;

            // Shrine, id 15: 1 hit point, no cost, and no build-menu key or icon selects it.
            name2[15] = "Shrine";
            SetMaxHp[15] = 1;

            // Headquarters, id 18: a 2x2 building with 500 hit points. No build-menu key or icon
            // selects ids 18, 22 or 26, so slots of these types come only from direct MakeBuilding
            // calls.
            name2[18] = "Headquarters";
            SetMaxHp[18] = 500;

            // Workshop, id 20, the only animated type. Update runs the Tools, Crystal Tools,
            // Spyglass and Cost effciency researches on it.
            name2[20] = "Workshop";
            animated2[20] = true;
            SetMaxHp[20] = 175;
            woodcost[20] = 100;
            rockcost[20] = 50;

            name2[22] = "Elven Hq";
            SetMaxHp[22] = 400;

            // School of Magic, id 24. Update runs the fog, Ignite and Day'n Night researches and
            // mage training on it.
            name2[24] = "School of Magic";
            crystalcost[24] = 50;
            woodcost[24] = 100;
            SetMaxHp[24] = 200;

            // Crystal Mines, id 26. Update runs the road search toward slot 0 from slots of this
            // type.
            name2[26] = "Crystal Mines";
            SetMaxHp[26] = 500;

            // Barracks, id 28. Update runs the Armored, Super food and Intense training researches
            // and warrior training on it.
            name2[28] = "Barracks";
            SetMaxHp[28] = 250;
            woodcost[28] = 50;
            rockcost[28] = 75;

            // Market, id 30, the highest id that MakeBuilding can take. While it is selected,
            // Update trades crystal for food, wood and rock.
            name2[30] = "Market";
            SetMaxHp[30] = 250;
            woodcost[30] = 65;
            rockcost[30] =65;

            // Road, id 50, which never becomes a slot. Placement pays 5 rock and writes 50 into
            // tilemap.overlay at the clicked tile.
            name2[50] = "Road";
            rockcost[50] = 5;
            SetMaxHp[50] = 1;
        }

        /// <summary>
        /// Advances all buildings by one step. The stages run in a fixed order: placement, then
        /// selection and destruction, firing and levelling, slot 0 training, research and market
        /// orders, and job completion. A flag that one stage sets is seen by later stages of the
        /// same call. An hp set to 0 by Delete is only turned into a destruction on the next call,
        /// because that slot's destruction check has already run.
        /// </summary>
        public void Update(Input input,Makeroll makeroll, Tilemap tilemap, Monster[] monster, Kudit[] kudit, 
                            Villager[] villager,AiRoad airoad, Astar[]astar,ParticleEngine[] particleEngine, float gameTime,Random Rand)
        {
            // Q closes the build menu before anything else, and the same Q press still reaches the
            // market's food purchase later in this call if a market is selected.
            if (input.JustPressed(Keys.Q) == true) buildmenu = false;

            // Every timing check in Update reads time, so jobs, cooldowns and road searches all
            // use the gameTime passed in.
            time = gameTime;
            if (buildmenu == true)
            {
                //quit menu
                if (input.RightMouseDown()) buildmenu = false;

                // Keys 1 to 5 pick towers (4 and 5 map to ids 6 and 7), and letters pick the other
                // types. W, T, A and C are also training or research keys handled later in this
                // call, so the same press can also start a job when the matching building is
                // selected.
                if (input.JustPressed(Keys.D1) == true)
                {
                    whatbuilding = 1;
                }
                if (input.JustPressed(Keys.D2) == true)
                {
                    whatbuilding = 2;
                }
                if (input.JustPressed(Keys.D3) == true)
                {
                    whatbuilding = 3;
                }
                if (input.JustPressed(Keys.D4) == true)
                {
                    whatbuilding = 6;
                }
                if (input.JustPressed(Keys.D5) == true)
                {
                    whatbuilding = 7;
                }
                if (input.JustPressed(Keys.E) == true)
                {
                    whatbuilding = 13;
                }
                if (input.JustPressed(Keys.W) == true)
                {
                    whatbuilding = 14;
                }
                if (input.JustPressed(Keys.C) == true)
                {
                    whatbuilding = 20;
                }
                if (input.JustPressed(Keys.T) == true)
                {
                    whatbuilding = 24;
                }
                if (input.JustPressed(Keys.X) == true)
                {
                    whatbuilding = 28;
                }
                if (input.JustPressed(Keys.A) == true)
                {
                    whatbuilding = 30;
                }
                if (input.JustPressed(Keys.R) == true)
                {
                    whatbuilding = 50;
                }

                // Float division keeps the fraction, and later (int) casts truncate it. For
                // example, world X 100 gives 3.125, which is tile 3.
                MousePos.X = input.MouseWorldPosition.X / 32;
                MousePos.Y = input.MouseWorldPosition.Y / 32;
                // Clamping keeps the indexes inside 0..39 for the tilemap checks and the Draw
                // preview, even when the cursor is off the map. The pixel range test below is what
                // blocks placement at the edges.
                if (MousePos.X < 0) MousePos.X = 0;
                if (MousePos.Y < 0) MousePos.Y = 0;
                if (MousePos.X > 39) MousePos.X = 39;
                if (MousePos.Y > 39) MousePos.Y = 39;

                // Placement needs at least one tile of margin on every side, 32 to below 1248 px.
                // This keeps the 2x2 check at X+1 and Y+1 inside the maps.
                if (whatbuilding != 0 && input.MouseWorldPosition.X >= 32 && input.MouseWorldPosition.X < 1248 &&
                                         input.MouseWorldPosition.Y >= 32 && input.MouseWorldPosition.Y < 1248)
                {
                    // All three costs are read from the live tables, so the cost research's
                    // reduction applies here. Example: a Firetower needs at least 50 wood and 150
                    // crystal and no rock.
                    if (woodcost[whatbuilding] <= Game1.wood && rockcost[whatbuilding] <= Game1.rock && crystalcost[whatbuilding] <= Game1.crystal)
                    {
                        // One-tile types (ids 1 to 17) and Road (50) need only the hovered tile to
                        // have collisionmap 0 and a nonzero fogmap value.
                        if (whatbuilding > 0 && whatbuilding < 18 || whatbuilding > 49)
                        {
                            if (tilemap.collisionmap[(int)MousePos.Y, (int)MousePos.X] == 0  && tilemap.fogmap[(int)MousePos.Y, (int)MousePos.X] != 0)
                            {
                                voirakentaa = true;
                            }
                            else voirakentaa = false;
                        }
                        // Ids 18 to 49 cover 2x2 tiles, so the hovered tile and its right, lower
                        // and lower-right neighbours must all pass the same two tests.
                        if (whatbuilding >= 18 && whatbuilding < 50)
                        {
                            if (tilemap.collisionmap[(int)MousePos.Y, (int)MousePos.X] == 0 && tilemap.collisionmap[(int)MousePos.Y, (int)MousePos.X + 1] == 0
                                && tilemap.collisionmap[(int)MousePos.Y + 1, (int)MousePos.X] == 0 && tilemap.collisionmap[(int)MousePos.Y + 1, (int)MousePos.X + 1] == 0
                                && tilemap.fogmap[(int)MousePos.Y, (int)MousePos.X] != 0 && tilemap.fogmap[(int)MousePos.Y,(int)MousePos.X + 1] != 0
                                && tilemap.fogmap[(int)MousePos.Y + 1, (int)MousePos.X] != 0 && tilemap.fogmap[(int)MousePos.Y + 1, (int)MousePos.X + 1] != 0)
                            {
                                voirakentaa = true;
                            }
                            else voirakentaa = false;
                        }
                        // Set whenever the costs are covered, even if the tile test failed, so
                        // Draw's warning reflects resources only.
                        enoughresources = true;
                    }
                    else { voirakentaa = false; enoughresources = false; }
                }
                else voirakentaa = false;

                // A left click places a building only if the tile passed and the cursor is outside
                // the 600x100 screen panel at (212, 668), so clicks on panel icons never place
                // anything. The costs are paid before the building exists.
                if (input.LeftMousePressed() && voirakentaa && !input.MouseRectScreen.Intersects(new Rectangle(212, 668, 600, 100)))
                {
                    Game1.wood -= woodcost[whatbuilding];
                    Game1.rock -= rockcost[whatbuilding];
                    Game1.crystal -= crystalcost[whatbuilding];
                    // Ids below 50 become slots. A Road has no slot, hit points or construction
                    // and is stored only in tilemap.overlay.
                    if (whatbuilding < 50)
                    {
                        // The building is made unfinished (hp and build both 1), visible and in
                        // the player's colour. MakeBuilding increments lkm, so lkm-1 below is this
                        // new slot.
                        MakeBuilding(whatbuilding, input.MouseWorldPosition, false,false,Game1.color);
                        if (Game1.soundeffects)
                        {
                            Game1.click.Play(Game1.volume_s, 0f, 0f);
                        }

                        //forces villager to go to the construction site
                        for (int i = 1; i < 80; i++)
                        {
                            // Alive, selected villagers at indexes 1 to 79 are sent to the site
                            // and set to repairing it. Index 0 is skipped because this class makes
                            // the hero in that slot.
                            if (villager[i].elossa && villager[i].selected)
                            {
                                villager[i].Target = input.MouseWorldPosition;
                                villager[i].that = lkm-1;
                                villager[i].repairing = true;
                                villager[i].foodcath = false;
                                villager[i].mining = false;
                                villager[i].woodcutting = false;
                            }
                        }
                    }
                    else tilemap.overlay[(int)input.MouseWorldPosition.Y / 32, (int)input.MouseWorldPosition.X / 32] = 50;

                    // Holding left Shift keeps whatbuilding, so several buildings of the same type
                    // can be placed in a row.
                    if (input.IsHeld(Keys.LeftShift) == false)
                    {
                        whatbuilding = 0;
                    }
                }
            } 

            //easy mode
            if (Game1.easy == true)
            {
                // Easy mode grants the Tools research on every call, so it comes back right after
                // Reset clears it.
                ToolsRes = true;
            }

            //selecting
            for (int i = 0; i < 500; i++)
            {
                // A slot becomes selected when the left button is released while the selection box
                // overlaps its Rect. Otherwise, a left button held outside the panel deselects it.
                // Hidden and destroyed slots cannot be selected.
                if (input.selection.Intersects(Rect[i]) && input.LeftMouseReleased() && elossa[i] == true && !hidden[i])
                {
                    selected[i] = true;
                    
                }
                else if (!input.MouseRectScreen.Intersects(new Rectangle(212, 668, 600, 100)) && input.LeftMouseDown()) selected[i] = false;


                // An hp at or below 0 destroys a live slot exactly once: elossa goes false, the
                // rubble timer starts and 150 emitter calls burst debris. Delete sets hp to 0 to
                // reach this path.
                if (hp[i] <= 0 && elossa[i] == true)
                {
                    elossa[i] = false;
                    tuhottu[i] = true;
                    aika2[i] = gameTime;

                    //making particle emmiter
                    for (int j = 0; j < 150; j++)
                    {
                        // Small buildings emit from the centre of their tile (+16), and 2x2
                        // buildings from the centre of their footprint (+32). The colours are
                        // random dark shades with channels 0 to 54 and alpha 50 to 254.
                        if(id[i] < 18) particleEngine[Game1.ParticlesLkm].MakeEmmiter((Rand.Next(3,20) * 0.1f), 0f, 0.025f, (Rand.Next(314, 613) * 0.01f),
                                                            new Vector2((int)TilePos[i].X * 32 + 16, (int)TilePos[i].Y * 32 + 16), 
                                                            new Color(Rand.Next(0, 55), Rand.Next(0, 55), Rand.Next(0, 55), Rand.Next(50, 255)), Color.White,
                                                            new Vector2(Rand.Next(4, 9), Rand.Next(4, 9)), new Vector2(Rand.Next(2, 6), Rand.Next(2, 6)), 5, 1, false, 0f, false);
                        else particleEngine[Game1.ParticlesLkm].MakeEmmiter((Rand.Next(3, 23) * 0.1f), 0f, 0.025f, (Rand.Next(314, 613) * 0.01f),
                                                           new Vector2((int)TilePos[i].X * 32 + 32, (int)TilePos[i].Y * 32 + 32),
                                                           new Color(Rand.Next(0, 55), Rand.Next(0, 55), Rand.Next(0, 55), Rand.Next(50, 255)), Color.White,
                                                           new Vector2(Rand.Next(6, 13), Rand.Next(6, 13)), new Vector2(Rand.Next(3, 7), Rand.Next(3, 7)), 5, 1, false, 0f, false);
                    }
                }

                //remove rubble
                if (gameTime > aika2[i] + 15)
                {
                    // Rubble clears once gameTime exceeds the destruction time + 15. Slots that
                    // were never destroyed have aika2 0, so for them this just keeps tuhottu
                    // false.
                    tuhottu[i] = false;
                }
                // The ready state latches, and nothing here resets it when hp later drops.
                if (build[i] >= maxhp[i] && elossa[i] == true) buildingready[i] = true;

                //buildingready, play alert
                if (build[i] >= maxhp[i] && elossa[i]==true && once[i]==false)
                {
                    // once makes the alert and the makeroll entry happen only on the first call on
                    // which build reaches maxhp.
                    once[i] = true;
                    if (Game1.soundeffects)
                    {
                        Game1.bready.Play(Game1.volume_s, 0f, 0f);
                    }
                    makeroll.Add(name[i]);
                }
                // For Crystal Mines, a road search starts from the mine's tile to the tile just
                // below slot 0's 2x2 footprint (TilePos[0].Y + 2), at most once per unit of time.
                // All mines share airoad, aika and reset, so the mine in the lowest slot reaches
                // the check first each time it opens.
                if (id[i] == 26)
                {
                    //Check if the crystal mines are connected to Hq's with roads
                    if (airoad.goal == false && aika < time)
                    {
                        airoad.Update((int)TilePos[i].X, (int)TilePos[i].Y, (int)TilePos[i].X * 32, (int)TilePos[i].Y * 32,
                                      (int)TilePos[0].X,(int)TilePos[0].Y + 2, 0, false, tilemap);
                        aika = time + 1;
                        reset++;
                        // Every second search sets airoad.reset before the next one.
                        if (reset == 2)
                        {
                            reset = 0;
                            airoad.reset = true; 
                        } 
                       crystalpathfound = false;
                    }
                    // Any reported goal marks the path as found, and this one flag is shared by
                    // all mines.
                    if (airoad.goal == true) crystalpathfound = true;
                }
                if (elossa[0] == false) crystalpathfound = false;//Destroyed Hq = no path for sure
                
                //selecting tower with mouse
                for (int j = 0; j < 100; j++)
                {
                    // Scans villagers 0 to 99 and stops at the first selected match while the
                    // right button is held. If none matches, the j == 99 branch clears clicked, so
                    // the flag holds only while the button is down.
                    if (villager[j].selected && villager[j].id == 1 && Rect[i].Intersects(input.MouseRect) && input.RightMouseDown()) { clicked[i] = true; break; }
                    else if (villager[j].selected && villager[j].id == 2 && id[i] == 7 && Rect[i].Intersects(input.MouseRect) && input.RightMouseDown()) { clicked[i] = true; break; }
                    else if (villager[j].selected && villager[j].id == 3 && id[i] <= 3 && Rect[i].Intersects(input.MouseRect) && input.RightMouseDown()) { clicked[i] = true; break; }
                    else if (j == 99) clicked[i] = false;
                }

                //setting rally point if team war = team hq,barracks 
                if (Game1.color == color[i])
                {
                    // An HQ (18), Magic School (24) or Barracks (28) of the player's colour takes
                    // a right click while selected as its rally point, in world pixels, and turns
                    // rally on.
                    if ((id[i] == 18 || id[i] == 24 || id[i] == 28) 
                        && selected[i] && input.RightMousePressed())
                    {
                        rally[i] = true;
                        RallyPoint[i] = input.MouseWorldPosition;
                        if (Game1.soundeffects)
                        {
                            Game1.way2.Play(Game1.volume_s, 0f, 0f);
                        }
                    }

                    // Delete on a selected own building sets hp to 0. This slot's destruction
                    // check already ran in this call, so the building is destroyed on the next
                    // Update.
                    if (selected[i] && input.JustPressed(Keys.Delete) == true && Game1.color == color[i]) hp[i] = 0;
                }
            }

            //Timing attacks of ready defensive buildings
            for (int i = 0; i < 500; i++)
            {
                // Only finished, live slots with ids 1 to 12 fire, whatever their colour.
                if (elossa[i] == true && buildingready[i] == true && id[i] > 0 && id[i] <= 12)//towers only
                {
                    //Checking if enemy gets in the attack range of a tower, attacking down tower...
                    for (int j = 0; j < 100; j++)
                    {
                        // Only live, targetable monsters among the first 100 are considered.
                        if (monster[j].elossa == true && monster[j].targetable == true)
                        {
                            Vector2 Tpos = new Vector2();
                            // The firing origin is the top centre of the tower tile. Example: tile
                            // (5, 5) gives (176, 160).
                            Tpos.X = TilePos[i].X*32 + 16;
                            Tpos.Y = TilePos[i].Y*32;
                            // The monster's X is shifted by 16 pixels and its Y is not. Continuing
                            // the example, a monster at (200, 100) gives (-40, 60), a length of
                            // about 72, inside the default range of 120.
                            Vector2 etaisyysC = new Vector2(Tpos.X - monster[j].Position.X - 16, Tpos.Y - monster[j].Position.Y);
                            // The range is 120 pixels, or 150 once RangeRes is done, and the value
                            // stays in B_Range for Draw.
                            if(!RangeRes) B_Range = 120; else B_Range = 150;
                            // A tower fires only after its cooldown has passed, and the break
                            // below stops at the first monster in index order that is within
                            // range, not the nearest. Each tower fires at most one shot per
                            // cooldown.
                            if (etaisyysC.Length() <= B_Range && attacktime[i] < time && monster[j].elossa == true)
                            {
                                // Level 1 shots start at the top of the tile. Level 2 and 3 towers
                                // shoot from 32 pixels higher, near where DrawTowerUpgrades draws
                                // the added top piece.
                                if (level[i] == 1)
                                {
                                    // The shot is created in kudit[Game1.KutiLkm] with the tower's
                                    // id, the target index j, and the slot's live damage, armorpen
                                    // and speed.
                                    kudit[Game1.KutiLkm].MakeKuti(id[i], j,
                                    damage[i], armorpen[i], speed[i], Tpos, monster[j].Position, 2, 1, 0, level[i]);
                                }
                                else
                                {
                                    kudit[Game1.KutiLkm].MakeKuti(id[i], j,
                                    damage[i], armorpen[i], speed[i], new Vector2(Tpos.X, Tpos.Y - 32), monster[j].Position, 2, 1, 0, level[i]);
                                }
                                // The cooldown restarts from the current time. For example, an
                                // Arrowtower that fires at time 10 can fire again once time
                                // exceeds 10.45.
                                attacktime[i] = time + attackspeed[i];
                                break;
                            }
                        }
                    }

                    //Upgrading building level
                    if ((MageCount[i] == MaxMage[i] && WarriorCount[i] == MaxWarrior[i] && VillagerCount[i] == MaxVillager[i])
                        && level[i] < 3)
                    {
                        // A tower levels up when all three counts equal their maxima and it is
                        // below level 3. The counts reset to 0 and damage rises by half: a
                        // Firetower goes from 7 to 10.5 at level 2 and to 15.75 at level 3.
                        level[i]++;
                        MageCount[i] = 0;
                        WarriorCount[i] = 0;
                        VillagerCount[i] = 0;
                        damage[i] += (damage[i] / 2);//50% damage boost
                    }
                    //Armorpen boost
                    if (id[i] == 3 && level[i] == 2) armorpen[i] = 75f;
                    // Holytower penetration is reassigned on every call from its level: 75 at
                    // level 2 and 90 at level 3.
                    if (id[i] == 3 && level[i] == 3) armorpen[i] = 90f;
                }
            }
            
            //Make unit
            if (selected[0] && elossa[0] && color[0] == Game1.color)
            {
                //villager
                if (input.JustPressed(Keys.K) || makeVillager)
                {
                    // Training at slot 0 needs slot 0 to be selected, alive and in the player's
                    // colour, but not finished. A villager costs 50 food and needs population
                    // below the maximum.
                    if (Game1.food >= 50 && Game1.population < Game1.maxpopulation && making[0] == false)
                    {
                        Game1.food -= 50;
                        making[0] = true;
                        // Intense training (TrainRes) cuts the training time from 25 to 15.
                        if(TrainRes == false){maketime[0] = 25;} else {maketime[0] = 15;}
                        timezero[0] = time;
                        tehdaan[0] = 1;
                    }
                    makeVillager = false;
                }
                //warrior
                if (input.JustPressed(Keys.W) || makeWarrior)
                {
                    // Without Super food (PopRes), a warrior needs two free population places
                    // (population + 1 < maxpopulation), and with it one place. Example: a
                    // population of 9 out of 10 blocks a warrior before PopRes and allows one
                    // after. Game1.Barracks must be set.
                    if (PopRes == false)
                    {
                        if (Game1.food >= 75 && Game1.rock >= 15 && Game1.population + 1 < Game1.maxpopulation && making[0] == false && Game1.Barracks)
                        {
                            Game1.food -= 75;
                            Game1.rock -= 15;
                            making[0] = true;
                            if (TrainRes == false) { maketime[0] = 25; } else { maketime[0] = 15; }
                            timezero[0] = time;
                            tehdaan[0] = 2;
                        }
                    }
                    else
                    {
                        if (Game1.food >= 75 && Game1.rock >= 15 && Game1.population < Game1.maxpopulation && making[0] == false && Game1.Barracks)
                        {
                            Game1.food -= 75;
                            Game1.rock -= 15;
                            making[0] = true;
                            if (TrainRes == false) { maketime[0] = 25; } else { maketime[0] = 15; }
                            timezero[0] = time;
                            tehdaan[0] = 2;
                        }
                    }
                    makeWarrior = false;
                }
                //mage
                if (input.JustPressed(Keys.B) || makeMage)
                {
                    // A mage costs 45 food and 25 crystal and needs Game1.MagicSchool to be set.
                    if (Game1.food >= 45 && Game1.crystal >= 25 && Game1.population < Game1.maxpopulation && making[0] == false && Game1.MagicSchool)
                    {
                        Game1.food -= 45;
                        Game1.crystal -= 25;
                        making[0] = true;
                        if (TrainRes == false) { maketime[0] = 25; } else { maketime[0] = 15; }
                        timezero[0] = time;
                        tehdaan[0] = 3;
                    }
                    makeMage = false;
                }
                //hero
                if (input.JustPressed(Keys.H) || makeHero)
                {
                    // The hero can be trained only while villager slot 0 is not alive. It costs
                    // 100 food and gets job code 14.
                    if (Game1.food >= 100 && Game1.population < Game1.maxpopulation && making[0] == false && villager[0].elossa == false)
                    {
                        Game1.food -= 100;
                        making[0] = true;
                        if (TrainRes == false) { maketime[0] = 25; } else { maketime[0] = 15; }
                        timezero[0] = time;
                        tehdaan[0] = 14;
                    }
                    makeHero = false;
                }
            }

            //researches etc.
            for (int i = 0; i < 400; i++)
            {
                // Only slots below 400 are checked. A selected, finished, live Barracks of the
                // player's colour takes keys A, S, T and W or the matching panel clicks.
                if (selected[i] == true && id[i] == 28 && elossa[i] == true && buildingready[i] && Game1.color == color[i])
                {
                    // Each research uses three flags: XRes means done, XRes2 means started, and
                    // XResMouse is a panel click. A start needs both XRes and XRes2 to be false,
                    // so a research runs in at most one building at a time, and the click flag is
                    // cleared whether or not the start succeeded. Armored takes 30 wood and 30
                    // rock and runs for 30 units.
                    if (input.JustPressed(Keys.A) || HpResMouse)
                    {
                        if (Game1.wood >= 30 && Game1.rock >= 30 && making[i] == false && HpRes == false && HpRes2 == false)
                        {
                            Game1.wood -= 30;
                            Game1.rock -= 30;
                            making[i] = true;
                            maketime[i] = 30;
                            timezero[i] = time;
                            tehdaan[i] = 11;
                            HpRes2 = true;
                        }
                        HpResMouse = false;
                    }
                    // Super food costs 50 food and 50 rock and runs for 30 units. Once it is done,
                    // warriors need one free population place instead of two.
                    if (input.JustPressed(Keys.S) || PopResMouse)
                    {
                        if (Game1.food >= 50 && Game1.rock >= 50 && making[i] == false && PopRes == false && PopRes2 == false)
                        {
                            Game1.food -= 50;
                            Game1.rock -= 50;
                            making[i] = true;
                            maketime[i] = 30;
                            timezero[i] = time;
                            tehdaan[i] = 12;
                            PopRes2 = true;
                        }
                        PopResMouse = false;
                    }
                    // Intense training costs 75 food and 25 wood and runs for 45 units. Once it is
                    // done, training times drop from 25 to 15.
                    if (input.JustPressed(Keys.T) || TrainResMouse)
                    {
                        if (Game1.food >= 75 && Game1.wood >= 25 && making[i] == false && TrainRes == false && TrainRes2 == false)
                        {
                            Game1.food -= 75;
                            Game1.wood -= 25;
                            making[i] = true;
                            maketime[i] = 45;
                            timezero[i] = time;
                            tehdaan[i] = 13;
                            TrainRes2 = true;
                        }
                        TrainResMouse = false;
                    }
                    //Maka warrior
                    if (input.JustPressed(Keys.W) || makeWarriorSchool)
                    {
                        // Warriors trained here follow the same cost and population rules as at
                        // slot 0, but the job runs on this slot and they spawn at its tile.
                        if (PopRes == false)
                        {
                            if (Game1.food >= 75 && Game1.rock >= 15 && Game1.population + 1 < Game1.maxpopulation && making[i] == false && Game1.Barracks)
                            {
                                Game1.food -= 75;
                                Game1.rock -= 15;
                                making[i] = true;
                                if (TrainRes == false) { maketime[i] = 25; } else { maketime[i] = 15; }
                                timezero[i] = time;
                                tehdaan[i] = 2;
                            }
                        }
                        else
                        {
                            if (Game1.food >= 75 && Game1.rock >= 15 && Game1.population < Game1.maxpopulation && making[i] == false && Game1.Barracks)
                            {
                                Game1.food -= 75;
                                Game1.rock -= 15;
                                making[i] = true;
                                if (TrainRes == false) { maketime[i] = 25; } else { maketime[i] = 15; }
                                timezero[i] = time;
                                tehdaan[i] = 2;
                            }
                        }
                        makeWarriorSchool = false;
                    }
                }
                // A selected, finished, live Workshop takes keys T, C and S or panel clicks.
                // Unlike the Barracks, it has no colour test.
                if (selected[i] == true && id[i] == 20 && elossa[i] == true && buildingready[i])
                {
                    // T is tested for both Tools and Crystal Tools. Before Tools is done, a T
                    // press starts Tools, and the second test then finds making true. After Tools
                    // completes, T starts Crystal Tools, which also requires ToolsRes.
                    if (input.JustPressed(Keys.T) || ToolsResMouse)
                    {
                        if (Game1.wood >= 30 && Game1.rock >= 100 && making[i] == false && ToolsRes == false && ToolsRes2 == false)
                        {
                            Game1.wood -= 30;
                            Game1.rock -= 100;
                            making[i] = true;
                            maketime[i] = 30;
                            timezero[i] = time;
                            tehdaan[i] = 7;
                            ToolsRes2 = true;
                        }
                        ToolsResMouse = false;
                    }
                    if (input.JustPressed(Keys.T) || Tools2ResMouse)
                    {
                        if (Game1.wood >= 60 && Game1.crystal >= 100 && making[i] == false && Tools2Res == false && Tools2Res2 == false && ToolsRes == true)
                        {
                            Game1.wood -= 60;
                            Game1.crystal -= 100;
                            making[i] = true;
                            maketime[i] = 60;
                            timezero[i] = time;
                            tehdaan[i] = 10;
                            Tools2Res2 = true;
                        }
                        Tools2ResMouse = false;
                    }
                    if (input.JustPressed(Keys.C) || CostResMouse)
                    {
                        if (Game1.wood >= 100 && Game1.rock >= 100 && making[i] == false && CostRes == false && CostRes2 == false)
                        {
                            Game1.wood -= 100;
                            Game1.rock -= 100;
                            making[i] = true;
                            maketime[i] = 45;
                            timezero[i] = time;
                            tehdaan[i] = 8;
                            CostRes2 = true;
                        }
                        CostResMouse = false;
                    }
                    if (input.JustPressed(Keys.S) || RangeResMouse)
                    {
                        // Spyglass costs 75 wood and 100 crystal and runs for 75 units. Its effect
                        // is the 150-pixel range in the firing loop.
                        if (Game1.wood >= 75 && Game1.crystal >= 100 && making[i] == false && RangeRes == false && RangeRes2 == false)
                        {
                            Game1.wood -= 75;
                            Game1.crystal -= 100;
                            making[i] = true;
                            maketime[i] = 75;
                            timezero[i] = time;
                            tehdaan[i] = 9;
                            RangeRes2 = true;
                        }
                        RangeResMouse = false;
                    }
                }
                // A selected, finished, live Magic School takes F, G, D and B or panel clicks,
                // with no colour test.
                if (selected[i] == true && id[i] == 24 && elossa[i] == true && buildingready[i])
                {
                    // The fog research starts only when tilemap.level is not 0. && binds tighter
                    // than ||, so the level test applies to both the key and the click. It costs
                    // 50 food and 50 crystal and runs for 75 units.
                    if (input.JustPressed(Keys.F) && tilemap.level != 0 || NoFogResMouse && tilemap.level != 0)
                    {
                        if (Game1.food >= 50 && Game1.crystal >= 50 && making[i] == false && NoFogRes == false && NoFogRes2 == false)
                        {
                            Game1.food -= 50;
                            Game1.crystal -= 50;
                            making[i] = true;
                            maketime[i] = 75;
                            timezero[i] = time;
                            tehdaan[i] = 4;
                            NoFogRes2 = true;
                        }
                        NoFogResMouse = false;
                    }
                    if (input.JustPressed(Keys.G) || TrueDamResMouse)
                    {
                        // Ignite costs 50 food and 75 crystal and runs for 65 units.
                        if (Game1.food >= 50 && Game1.crystal >= 75 && making[i] == false && TrueDamRes == false && TrueDamRes2 == false)
                        {
                            Game1.food -= 50;
                            Game1.crystal -= 75;
                            making[i] = true;
                            maketime[i] = 65;
                            timezero[i] = time;
                            tehdaan[i] = 5;
                            TrueDamRes2 = true;
                        }
                        TrueDamResMouse = false;
                    }
                    if (input.JustPressed(Keys.D) || LongDayResMouse)
                    {
                        // Day'n Night costs 30 wood, 30 rock and 50 crystal and runs for 45 units.
                        if (Game1.wood >= 30 && Game1.crystal >= 50 && Game1.rock >= 30 && making[i] == false && LongDayRes == false && LongDayRes2 == false)
                        {
                            Game1.wood -= 30;
                            Game1.rock -= 30;
                            Game1.crystal -= 50;
                            making[i] = true;
                            maketime[i] = 45;
                            timezero[i] = time;
                            tehdaan[i] = 6;
                            LongDayRes2 = true;
                        }
                        LongDayResMouse = false;
                    }
                    if (input.JustPressed(Keys.B) || makeMageSchool)
                    {
                        if (Game1.food >= 45 && Game1.crystal >= 25 && Game1.population < Game1.maxpopulation && making[i] == false && Game1.MagicSchool)
                        {
                            Game1.food -= 45;
                            Game1.crystal -= 25;
                            making[i] = true;
                            if (TrainRes == false) { maketime[i] = 25; } else { maketime[i] = 15; }
                            timezero[i] = time;
                            tehdaan[i] = 3;
                        }
                        makeMageSchool = false;
                    }
                }
                // A selected, finished, live Market trades crystal for 50 food, wood or rock, via
                // Q, W and E or clicks. Each price rises by 5 after a purchase, and only Reset
                // restores it to 50: buying food three times costs 50, 55 and then 60 crystal.
                if (selected[i] == true && id[i] == 30 && elossa[i] == true && buildingready[i])
                {
                    if (input.JustPressed(Keys.Q) || FoodMouse)
                    {
                        // A purchase needs only enough crystal. No job is involved, so the
                        // resources change at once.
                        if (Game1.crystal >= fcost)
                        {
                            Game1.food += 50;
                            Game1.crystal -= fcost;
                            fcost += 5;
                        }
                        FoodMouse = false;
                    }
                    // The click flag is set after the purchase test above, so a clicked purchase
                    // happens on the next Update.
                    if (input.MouseRectScreen.Intersects(Food) && input.LeftMousePressed()) FoodMouse = true;

                    if (input.JustPressed(Keys.W) || WoodMouse)
                    {
                        if (Game1.crystal >= wcost)
                        {
                            Game1.wood += 50;
                            Game1.crystal -= wcost;
                            wcost += 5;
                        }
                        WoodMouse = false;
                    }
                    if (input.MouseRectScreen.Intersects(Wood) && input.LeftMousePressed()) WoodMouse = true;

                    if (input.JustPressed(Keys.E) || RockMouse)
                    {
                        if (Game1.crystal >= rcost)
                        {
                            Game1.rock += 50;
                            Game1.crystal -= rcost;
                            rcost += 5;
                        }
                        RockMouse = false;
                    }
                    if (input.MouseRectScreen.Intersects(Rock) && input.LeftMousePressed()) RockMouse = true;
                }
            }

            //building produce item, mark tehdaan array to describe what it is
            for (int i = 0; i < 400; i++)
            {
                // Jobs complete only in slots below 400 that are finished, alive and running a
                // job. A slot destroyed in the middle of a job never completes it.
                if (buildingready[i] == true && elossa[i] == true && making[i] == true)
                {
                    make[i] = time - timezero[i];
                    if (make[i] >= maketime[i])
                    {
                        //1 = villager
                        if (tehdaan[i] == 1 && rally[i] == true)
                        {
                            // Villagers spawn 64 pixels below slot 0's top-left, whichever slot
                            // trained them, and they take the villager and astar entries at
                            // Game1.VillagerLkm. The rally and non-rally branches differ only in
                            // the flag passed.
                            villager[Game1.VillagerLkm].MakeVillager(1, new Vector2(TilePos[0].X * 32, (TilePos[0].Y * 32) + 64), RallyPoint[i], true,astar[Game1.VillagerLkm]);
                            if (Game1.soundeffects)
                            {
                                Game1.Vmake.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Villager");
                        }
                        if (tehdaan[i] == 1 && rally[i] == false)
                        {
                            villager[Game1.VillagerLkm].MakeVillager(1, new Vector2(TilePos[0].X * 32, (TilePos[0].Y * 32) + 64), RallyPoint[i], false,astar[Game1.VillagerLkm]);
                            if (Game1.soundeffects)
                            {
                                Game1.Vmake.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Villager");
                        }
                        //2 = warrior
                        if (tehdaan[i] == 2 && rally[i] == true)
                        {
                            // Warriors and mages spawn 64 pixels below the top-left of the slot
                            // that trained them.
                            villager[Game1.VillagerLkm].MakeVillager(2, new Vector2(TilePos[i].X * 32, (TilePos[i].Y * 32) + 64), RallyPoint[i], true,astar[Game1.VillagerLkm]);
                            if (Game1.soundeffects)
                            {
                                Game1.Vmake.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Warrior");
                        }
                        if (tehdaan[i] == 2 && rally[i] == false)
                        {
                            villager[Game1.VillagerLkm].MakeVillager(2, new Vector2(TilePos[i].X * 32, (TilePos[i].Y * 32) + 64), RallyPoint[i], false,astar[Game1.VillagerLkm]);
                            if (Game1.soundeffects)
                            {
                                Game1.Vmake.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Warrior");
                        }
                        //3 = mage
                        if (tehdaan[i] == 3 && rally[i] == true)
                        {
                            villager[Game1.VillagerLkm].MakeVillager(3, new Vector2(TilePos[i].X * 32, (TilePos[i].Y * 32) + 64), RallyPoint[i], true,astar[Game1.VillagerLkm]);
                            if (Game1.soundeffects)
                            {
                                Game1.Vmake.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Mage");
                        }
                        if (tehdaan[i] == 3 && rally[i] == false)
                        {
                            villager[Game1.VillagerLkm].MakeVillager(3, new Vector2(TilePos[i].X * 32, (TilePos[i].Y * 32) + 64), RallyPoint[i], false,astar[Game1.VillagerLkm]);
                            if (Game1.soundeffects)
                            {
                                Game1.Vmake.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Mage");
                        }
                        //14 = hero
                        if (tehdaan[i] == 14 && rally[i] == true)
                        {
                            // The hero always reuses villager 0 and astar 0, with tilemap.heroid
                            // as its type.
                            villager[0].MakeVillager(tilemap.heroid, new Vector2(TilePos[i].X * 32, (TilePos[i].Y * 32) + 64), RallyPoint[i], true,astar[0]);
                            if (Game1.soundeffects)
                            {
                                Game1.Vmake.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Hero");
                        }
                        if (tehdaan[i] == 14 && rally[i] == false)
                        {
                            villager[0].MakeVillager(tilemap.heroid, new Vector2(TilePos[i].X * 32, (TilePos[i].Y * 32) + 64), RallyPoint[i], false,astar[0]);
                            if (Game1.soundeffects)
                            {
                                Game1.Vmake.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Hero");
                        }

                        //4 = no fog
                        if (tehdaan[i] == 4)
                        {
                            // Completing a research only sets its done flag. XRes2 stays true, so
                            // a finished research cannot be started again.
                            NoFogRes = true;
                            if (Game1.soundeffects)
                            {
                                Game1.resR.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Marco Polo");
                        }
                        //5 = TrueDamRes
                        if (tehdaan[i] == 5)
                        {
                            TrueDamRes = true;
                            if (Game1.soundeffects)
                            {
                                Game1.resR.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Ignite");
                        }
                        //6 = LongDayRes
                        if (tehdaan[i] == 6)
                        {
                            LongDayRes = true;
                            if (Game1.soundeffects)
                            {
                                Game1.resR.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Day'n Night");
                        }
                        //7 = ToolsRes
                        if (tehdaan[i] == 7)
                        {
                            ToolsRes = true;
                            if (Game1.soundeffects)
                            {
                                Game1.resR.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Tools");
                        }
                        //8 = CostRes
                        if (tehdaan[i] == 8)
                        {
                            CostRes = true;

                            // Cost effciency cuts 10 from each cost above 10 for ids 0 to 29,
                            // once; Market (30) and Road (50) keep their costs. Every cost set for
                            // ids up to 29 is at least 50, so each reduced cost stays above 10 and
                            // Reset's +10 restores it exactly. Example: a Barracks goes from 50
                            // wood and 75 rock to 40 and 65.
                            for (int j = 0; j < 30; j++)
                            {
                                if (rockcost[j] > 10) rockcost[j] -= 10;
                                if (woodcost[j] > 10) woodcost[j] -= 10;
                                if (crystalcost[j] > 10) crystalcost[j] -= 10;
                            }
                            if (Game1.soundeffects)
                            {
                                Game1.resR.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Cost effciency");
                        }
                        //9 = RangeRes
                        if (tehdaan[i] == 9)
                        {
                            RangeRes = true;
                            if (Game1.soundeffects)
                            {
                                Game1.resR.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Spyglass");
                        }
                        //10 = Tools2Res
                        if (tehdaan[i] == 10)
                        {
                            Tools2Res = true;
                            if (Game1.soundeffects)
                            {
                                Game1.resR.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Crystal Tools");
                        }
                        //11 HpRes
                        if (tehdaan[i] == 11)
                        {
                            HpRes = true;
                            if (Game1.soundeffects)
                            {
                                Game1.resR.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Armored");
                        }
                        //12 PopRes
                        if (tehdaan[i] == 12)
                        {
                            PopRes = true;
                            if (Game1.soundeffects)
                            {
                                Game1.resR.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Super food");
                        }
                        //13 TrainRes
                        if (tehdaan[i] == 13)
                        {
                            TrainRes = true;
                            if (Game1.soundeffects)
                            {
                                Game1.resR.Play(Game1.volume_s, 0f, 0f);
                            }
                            makeroll.Add("Intense training");
                        }

                        // The job ends, but tehdaan keeps the finished job's code, which the
                        // checks below still read.
                        making[i] = false;
                    }
                }

                //reset thingies that are being made
                if (tehdaan[i] == 4 && elossa[i] == false) NoFogRes2 = false;
                // Each check here handles one research code from 4 to 13. When a slot whose last
                // job was that research is no longer alive, its XRes2 flag is cleared so the
                // research can start again elsewhere. After the research has completed, XRes still
                // blocks a restart, so the clearing only matters when the research is lost with
                // its building.
                if (tehdaan[i] == 5 && elossa[i] == false) TrueDamRes2 = false;
                if (tehdaan[i] == 6 && elossa[i] == false) LongDayRes2 = false;
                if (tehdaan[i] == 7 && elossa[i] == false) ToolsRes2 = false;
                if (tehdaan[i] == 8 && elossa[i] == false) CostRes2 = false;
                if (tehdaan[i] == 9 && elossa[i] == false) RangeRes2 = false;
                if (tehdaan[i] == 10 && elossa[i] == false) Tools2Res2 = false;
                if (tehdaan[i] == 11 && elossa[i] == false) HpRes2 = false;
                if (tehdaan[i] == 12 && elossa[i] == false) PopRes2 = false;
                if (tehdaan[i] == 13 && elossa[i] == false) TrainRes2 = false;
            }
        }

        //Method to make building
        public void MakeBuilding(int id2, Vector2 Pos, bool ready,bool hidden2,Color Color)
        {
            //Making attributes
            TilePos[lkm].X = (int)Pos.X / 32;
            // Each coordinate is truncated to an int before integer division by 32, so world (100,
            // 70) lands on tile (3, 2). The slot written is lkm, so callers must keep lkm below
            // 500 and id2 at most 30, the size of the garrison tables.
            TilePos[lkm].Y = (int)Pos.Y / 32;

            elossa[lkm] = true;
            id[lkm] = id2;
            hidden[lkm] = hidden2;
            color[lkm] = Color;
            name[lkm] = name2[id2];
            animated[lkm] = animated2[id2];
            skin[lkm] = 0;
            if (ready == false)
            {
                // An unfinished building starts with 1 hit point and 1 build, so it is alive but
                // not ready. A finished one gets full values further down, once maxhp is known.
                hp[lkm] = 1;
                build[lkm] = 1;
            }
            else
            {
                once[lkm] = true;//so there wont be ready alert
            }

            //towers + shrine
            if (id2 >= 0 && id2 < 18)
            {
                // Ids 0 to 17 get a one-tile hit box and ids from 18 up a 2x2 box. The same split
                // at 18 decides sprite size in the draw methods.
                Rect[lkm] = new Rectangle((int)TilePos[lkm].X * 32, (int)TilePos[lkm].Y * 32, 32, 32);
            }
            //houses
            if (id2 >= 18)//2x2
            {
                Rect[lkm] = new Rectangle((int)TilePos[lkm].X * 32, (int)TilePos[lkm].Y * 32, 64, 64);
            }
            //house spawns with random skin
            if (id2 == 13)
            {
                // A random 0, 1 or 2 from the shared Game1.Randz.
                skin[lkm] = Game1.Randz.Next(0, 3);
            }

            //Adding attributes
            maxhp[lkm] = SetMaxHp[id2];

            if (ready == true)
            {
                // This is done after maxhp is copied, so a ready building starts with full build
                // and hp.
                build[lkm] = maxhp[lkm];
                hp[lkm] = maxhp[lkm];
            }

            // The stats are copied, so level-up boosts change this slot's values and leave the
            // template unchanged for later buildings.
            damage[lkm] = damage2[id2];
            attackspeed[lkm] = attackspeed2[id2];
            armorpen[lkm] = armorpen2[id2];
            speed[lkm] = speed2[id2];

            MaxMage[lkm] = MaxMage2[id2];
            MaxWarrior[lkm] = MaxWarrior2[id2];
            MaxVillager[lkm] = MaxVillager2[id2];
            // Every building starts at level 1, which selects the first sprite column in Draw.
            level[lkm] = 1;

            // Advancing lkm here is what makes the next building use a fresh slot.
            lkm++;
        }

        //draw buildings
        public void Draw(SpriteBatch spriteBatch, Texture2D Texture,Texture2D build64,Texture2D select,Texture2D circle,Texture2D square,Texture2D square_open,
                            Texture2D hpbar,Texture2D Road,Texture2D ball,Texture2D rubble,Texture2D rubble64, SpriteFont Font,Tilemap tilemap)
        {
            //Draw attack mark to enemy
            for (int i = 0; i < 400; i++)
            {
                // Clicked buildings get an open square that extends two pixels beyond their
                // footprint on every side: 36x36 for one tile and 68x68 for 2x2.
                if (clicked[i] == true && !hidden[i] && elossa[i] == true)
                {
                    if (id[i] < 18)
                        spriteBatch.Draw(square_open, new Rectangle(((int)TilePos[i].X  * 32) - 2, ((int)TilePos[i].Y  * 32) - 2, 36, 36), new Color(144, 235, 144,200));
                    else
                        spriteBatch.Draw(square_open, new Rectangle(((int)TilePos[i].X * 32) - 2, ((int)TilePos[i].Y * 32) - 2, 68, 68), Color.LightGreen);
                }
            }
            //Draw blue circle
            for (int i = 0; i < 400; i++)
            {
                Vector2 Tpos = new Vector2();
                Tpos.X = TilePos[i].X * 32 + 16;
                Tpos.Y = TilePos[i].Y * 32 + 10;
                // Selected live slots with ids 0 to 8 show a translucent circle of radius B_Range,
                // centred 16 pixels right of and 10 pixels below their top-left.
                if (id[i] >= 0 && id[i] < 9 && selected[i] && elossa[i])
                {
                    spriteBatch.Draw(circle, new Rectangle(((int)Tpos.X) - B_Range, ((int)Tpos.Y) - B_Range, B_Range * 2, B_Range * 2), new Color(25, 25, 85, 75));
                }
            }

            //Fire animate
            count++;
            if (count > 15)
            {
                frame++;
                count = 0;
            }
            if (frame > 1) frame = 0;

            //Drawing buildings
            for (int i = 0; i < 400; i++)
            {
                //usual
                if (elossa[i] && !hidden[i])
                {
                    // For finished one-tile buildings, towers below id 9 pick source column 0, 32
                    // or 64 by level, and every type draws its team layer from column 128, with
                    // the source row at id*32. Base layers are tinted with tilemap.Vision and team
                    // layers with color[i].
                    if (id[i] >= 0 && id[i] < 18 && buildingready[i] == true)
                    {
                        //towers that have both, manycolorparts and images. 32 x 64 x 64 x 96 - 16px each.
                        if (id[i] < 9)
                        {
                            if(level[i] == 1) spriteBatch.Draw(Texture, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32, 32, 32), new Rectangle(0, (id[i] * 32), 32, 32), tilemap.Vision);
                            else if(level[i] == 2) spriteBatch.Draw(Texture, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32, 32, 32), new Rectangle(32, (id[i] * 32), 32, 32), tilemap.Vision);
                            else if(level[i] == 3) { spriteBatch.Draw(Texture, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32, 32, 32), new Rectangle(64, (id[i] * 32), 32, 32), tilemap.Vision); 
                            }   
                            spriteBatch.Draw(Texture, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32, 32, 32), new Rectangle(128, (id[i] * 32), 32, 32), color[i]);
                        }
                        //towers, but shrine that has only images:
                        else 
                        {

                            // Houses draw the team layer first and the skin column on top of it.
                            // The other one-tile types draw the base and then the team layer.
                            if (id[i] == 13)
                            {
                                spriteBatch.Draw(Texture, new Rectangle(((int)TilePos[i].X * 32), ((int)TilePos[i].Y * 32), 32, 32), new Rectangle(128, id[i] * 32, 32, 32), color[i]);
                                spriteBatch.Draw(Texture, new Rectangle(((int)TilePos[i].X * 32), ((int)TilePos[i].Y * 32), 32, 32), new Rectangle((skin[i] * 32), id[i] * 32, 32, 32), tilemap.Vision);
                            }
                            if (id[i] != 13)
                            {  
                                spriteBatch.Draw(Texture, new Rectangle(((int)TilePos[i].X * 32), ((int)TilePos[i].Y * 32), 32, 32), new Rectangle(0, id[i] * 32, 32, 32), tilemap.Vision);
                                spriteBatch.Draw(Texture, new Rectangle(((int)TilePos[i].X * 32), ((int)TilePos[i].Y * 32), 32, 32), new Rectangle(128, id[i] * 32, 32, 32), color[i]);
                            }
                        }
                    }
                    else if (id[i] < 18)
                        spriteBatch.Draw(Texture, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32, 32, 32), new Rectangle(0, 0, 32, 32), tilemap.Vision);
                    // Finished 2x2 types draw a 64x64 source from row id*32. Animated ones take
                    // column 64*frame, so the Workshop flips between columns 0 and 64, and the
                    // team layer sits at column 128.
                    if (id[i] >= 18 && buildingready[i] == true)//houses 64 x 64
                    {
                        if (!animated[i])
                        {
                            spriteBatch.Draw(Texture, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32, 64, 64), new Rectangle(0, id[i] * 32, 64, 64), tilemap.Vision);
                            spriteBatch.Draw(Texture, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32, 64, 64), new Rectangle(128, id[i] * 32, 64, 64), color[i]);
                        }
                        else
                        {
                            spriteBatch.Draw(Texture, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32, 64, 64), new Rectangle(64 * frame, id[i] * 32, 64, 64), tilemap.Vision);
                            spriteBatch.Draw(Texture, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32, 64, 64), new Rectangle(128, id[i] * 32, 64, 64), color[i]);
                        }
                    }
                    else if (id[i] >= 18)
                    {
                        // Unfinished 2x2 buildings use the build64 sprite, while unfinished
                        // one-tile buildings use the atlas cell at (0, 0).
                        spriteBatch.Draw(build64, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32, 64, 64), new Rectangle(0, 0, 64, 64), tilemap.Vision);  
                    }
                }
                //rubble
                if (tuhottu[i])
                { 
                    // Rubble is drawn for destroyed slots until its timer clears. One-tile rubble
                    // uses tilemap.Vision where fogmap is 2 and tilemap.Dark elsewhere, while 2x2
                    // rubble always uses Vision.
                    if(id[i] < 18)
                    {
                        if(tilemap.fogmap[(int)TilePos[i].Y, (int)TilePos[i].X] == 2) spriteBatch.Draw(rubble, new Rectangle(((int)TilePos[i].X * 32), ((int)TilePos[i].Y * 32), 32, 32), new Rectangle(0, 0, 32, 32), tilemap.Vision);
                        else spriteBatch.Draw(rubble, new Rectangle(((int)TilePos[i].X * 32), ((int)TilePos[i].Y * 32), 32, 32), new Rectangle(0, 0, 32, 32), tilemap.Dark);
                    }
                     else spriteBatch.Draw(rubble64, new Rectangle(((int)TilePos[i].X * 32), ((int)TilePos[i].Y * 32), 64, 64), new Rectangle(0, 0, 64, 64), tilemap.Vision);
                }
            }

            //Drawing tile, where we are planning to build a building, for which building
            if (buildmenu == true)
            {
                // Uses enoughresources from the last Update that tested costs, and is shown beside
                // the cursor only once a type is picked.
                if (enoughresources == false && whatbuilding > 0) spriteBatch.DrawString(Font, "Not enough resources", new Vector2(MousePos.X * 32 - 100, MousePos.Y * 32 + 20), Color.Red);

                // One-tile preview for ids 0 to 17 and for Road, with the attack circle at the
                // tile for towers with ids 1 to 8. The preview is greenish when voirakentaa is
                // true and reddish otherwise.
                if (whatbuilding >= 0 && whatbuilding < 18 || whatbuilding > 30)
                {
                    Vector2 Tpos = new Vector2();
                    Tpos.X = (int)(MousePos.X) * 32 + 16;
                    Tpos.Y = (int)(MousePos.Y) * 32 + 10;
                    if (whatbuilding < 9 && whatbuilding > 0)
                    {
                        spriteBatch.Draw(circle, new Rectangle(((int)Tpos.X) - B_Range, ((int)Tpos.Y) - B_Range, B_Range * 2, B_Range * 2), new Color(25, 0, 45, 55));
                    }
                    if (voirakentaa == true)
                    {
                        // In this branch, ids below 30 are the one-tile types and use atlas row
                        // id*32, while Road uses its own texture.
                        if(whatbuilding < 30)spriteBatch.Draw(Texture, new Rectangle(((int)MousePos.X) * 32, ((int)MousePos.Y) * 32, 32, 32), new Rectangle(0, whatbuilding * 32, 32, 32), new Color(235, 255, 235, 100));
                        else spriteBatch.Draw(Road, new Rectangle(((int)MousePos.X) * 32, ((int)MousePos.Y) * 32, 32, 32), new Rectangle(0, 0, 32, 32), new Color(235, 255, 235, 100)); 
                    }
                    else
                    {
                        if(whatbuilding < 30)spriteBatch.Draw(Texture, new Rectangle(((int)MousePos.X) * 32, ((int)MousePos.Y) * 32, 32, 32), new Rectangle(0, whatbuilding * 32, 32, 32), new Color(240, 0, 30, 90));
                        else spriteBatch.Draw(Road, new Rectangle(((int)MousePos.X) * 32, ((int)MousePos.Y) * 32, 32, 32), new Rectangle(0, 0, 32, 32), new Color(240, 0, 30, 90));
                    }
                }
                // The 2x2 types, 18 to 30, preview a 64x64 cell at the cursor tile, matching the
                // footprint that Update tests.
                if (whatbuilding >= 18 && whatbuilding <= 30)
                {
                    if (voirakentaa == true)
                    {
                        spriteBatch.Draw(Texture, new Rectangle(((int)MousePos.X) * 32, ((int)MousePos.Y) * 32, 64, 64), new Rectangle(0, whatbuilding * 32, 64, 64), new Color(235, 255, 235, 100));
                    }
                    else spriteBatch.Draw(Texture, new Rectangle(((int)MousePos.X) * 32, ((int)MousePos.Y) * 32, 64, 64), new Rectangle(0, whatbuilding * 32, 64, 64), new Color(240, 0, 30, 90)); 
                }         
            }
                
        }
        /// <summary>
        /// Draws hit-point bars, construction and production bars, selection markers and rally
        /// flags. Each loop has its own slot bound.
        /// </summary>
        public void DrawBar(SpriteBatch spriteBatch, Texture2D hpbar, Texture2D select,Texture2D flag, SpriteFont Font)
        {
            //HP
            for (int i = 0; i < 300; i++)
            {
                // && binds tighter than ||, so a bar shows for a selected, visible, live slot with
                // an id above 8, or for any live, finished slot below full hp. Towers up to id 8
                // get their bar when selected from DrawTowerUpgrades.
                if (elossa[i] && selected[i] && !hidden[i] && id[i] > 8 || elossa[i] && hp[i] < maxhp[i] && buildingready[i])//Make red rectangle
                {
                    if (id[i] < 18)
                    {
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 - 5, 32, 7), Color.Red);
                        // The integer math multiplies before dividing: hp 37.9 out of 100 gives 32
                        // * 37 / 100 = 11 pixels of green.
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 - 5, 32 * (int)hp[i] / (int)maxhp[i], 7), Color.Green);
                    }
                    else
                    { 
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 - 5, 64, 7), Color.Red);
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 - 5, 64 * (int)hp[i] / (int)maxhp[i], 7), Color.Green);
                    }
                }
            }
            //Building
            for (int i = 0; i < 400; i++)
            {
                //Building hp
                if (elossa[i] == true && buildingready[i] == false)
                {
                    // Unfinished buildings show a gold construction bar just below their
                    // footprint, scaled by build / maxhp.
                    if (id[i] < 18)
                    {
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 + 32 + 5, 32, 7), Color.White);
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 + 32 + 5, 32 * (int)build[i] / (int)maxhp[i], 7), Color.Gold);
                    }
                    else
                    {
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 + 64 + 5, 64, 7), Color.White);
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 + 64 + 5, 64 * (int)build[i] / (int)maxhp[i], 7), Color.Gold);
                    }
                }

                //making Hq marks
                if (elossa[i] == true && buildingready[i] == true && id[i] >= 18 && making[i] == true)
                {
                    // Finished 2x2 buildings running a job show their progress as make / maketime:
                    // 10 out of 25 gives 64 * 10 / 25 = 25 pixels.
                    spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 + 64 + 5, 64, 7), Color.White);
                    spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 + 64 + 5, 64 * (int)make[i] / (int)maketime[i], 7), Color.Gold);
                }
            }

            //Draw select
            for (int i = 0; i < 400; i++)
            {
                if (elossa[i] && selected[i] && !hidden[i])
                {
                    // The marker size follows the hit box, so 2x2 buildings get the 64x64 marker.
                    if (Rect[i].Height == 64 && Rect[i].Width == 64) spriteBatch.Draw(select, new Rectangle(Rect[i].X, Rect[i].Y, 64, 64), Color.White);
                    else spriteBatch.Draw(select, new Rectangle(Rect[i].X, Rect[i].Y, 32, 32), Color.White);
                    if (Game1.proghelp)
                    {
                        // Under Game1.proghelp, prints the slot index and the current lkm.
                        spriteBatch.DrawString(Font, "i:" + i + "lkm:" + lkm, new Vector2(TilePos[i].X * 32, TilePos[i].Y * 32 + 35), Color.White);
                    }
                }
            }
            //Rallypoint
            for (int i = 0; i < 100; i++)
            {
                // Only slots below 100 show a rally flag, and only while selected. The flag snaps
                // to the tile that contains RallyPoint and has a team-coloured layer.
                if (rally[i] == true && selected[i]) 
                {
                    spriteBatch.Draw(flag, new Rectangle((int)(RallyPoint[i].X / 32) * 32, (int)(RallyPoint[i].Y / 32) * 32, 32, 32), new Rectangle(0, 0, 32, 32), Color.White);
                    spriteBatch.Draw(flag, new Rectangle((int)(RallyPoint[i].X / 32) * 32, (int)(RallyPoint[i].Y / 32) * 32, 32, 32), new Rectangle(32, 0, 32, 32), color[i]);
                }
            }
        }
        //Draw tower ugrades
        public void DrawTowerUpgrades(SpriteBatch spriteBatch, Texture2D texture,Texture2D ball,Texture2D hpbar,Tilemap tilemap)
        {
            // Draws the tower add-ons above the tile, then the hp bars of selected towers.
            for (int i = 0; i < 400; i++)
            {
                if (elossa[i] && !hidden[i])
                {
                    //Level 2
                    if (id[i] < 4 && level[i] == 1 && buildingready[i])
                    {
                        // Level-1 towers with ids below 4 show an extra piece 28 pixels above the
                        // tile once any garrison count is above 0.
                        if(MageCount[i] > 0 || WarriorCount[i] > 0 || VillagerCount[i] > 0)spriteBatch.Draw(texture, new Rectangle((int)TilePos[i].X * 32, ((int)TilePos[i].Y * 32)-28, 32, 32), new Rectangle(0, 128, 32, 32), tilemap.Vision);
                    }
                    //Glow and lvl2
                    if (id[i] < 4 && level[i] == 2 && buildingready[i])
                    {
                        //Glow
                        if (id[i] == 1) color2 = new Color(255, 0, 0, 25);
                        // Levels 2 and 3 add a glow per type, red for id 1, blue for 2 and grey
                        // for 3, drawn before the level piece.
                        if (id[i] == 2) color2 = new Color(0, 0, 255, 25);
                        if (id[i] == 3) color2 = new Color(100, 100, 100, 20);
                        spriteBatch.Draw(ball, new Rectangle((int)TilePos[i].X * 32 + 8, ((int)TilePos[i].Y * 32)-28, 15, 10), color2);
                        //Lvl 2
                        spriteBatch.Draw(texture, new Rectangle((int)TilePos[i].X * 32, ((int)TilePos[i].Y * 32) - 28, 32, 32), new Rectangle(0, 160, 32, 32), tilemap.Vision);
                    }
                    //Lvl 3
                    if (id[i] < 4 && level[i] == 3 && buildingready[i])
                    {
                        //Glow
                        if (id[i] == 1) color2 = new Color(255, 0, 0, 25);
                        if (id[i] == 2) color2 = new Color(0, 0, 255, 25);
                        if (id[i] == 3) color2 = new Color(100, 100, 100, 20);
                        spriteBatch.Draw(ball, new Rectangle((int)TilePos[i].X * 32 + 8, ((int)TilePos[i].Y * 32) - 28, 15, 10), color2);
                        //Lvl 3
                        spriteBatch.Draw(texture, new Rectangle((int)TilePos[i].X * 32, ((int)TilePos[i].Y * 32) - 28, 32, 32), new Rectangle(32, 160, 32, 32), tilemap.Vision);
                        spriteBatch.Draw(texture, new Rectangle((int)TilePos[i].X * 32, ((int)TilePos[i].Y * 32) - 28, 32, 32), new Rectangle(128, 160, 32, 32), color[i]);
                    }
                    //Lvl 2-3 tower stick
                    if (id[i] == 6 && buildingready[i])
                    {
                        // Arrowtowers (6) and Guntowers (7) draw a top piece from atlas rows 288
                        // and 256, choosing column 0 or 32 by level.
                        if (level[i] == 2) spriteBatch.Draw(texture, new Rectangle((int)TilePos[i].X * 32, ((int)TilePos[i].Y * 32) - 32, 32, 32), new Rectangle(0, 288, 32, 32), tilemap.Vision);
                        else if (level[i] == 3) spriteBatch.Draw(texture, new Rectangle((int)TilePos[i].X * 32, ((int)TilePos[i].Y * 32) - 28, 32, 32), new Rectangle(32, 288, 32, 32), tilemap.Vision);
                    }
                    //Lvl 2-3 cannon stick
                    if (id[i] == 7 && buildingready[i])
                    {
                        if (level[i] == 2) spriteBatch.Draw(texture, new Rectangle((int)TilePos[i].X * 32, ((int)TilePos[i].Y * 32) - 32, 32, 32), new Rectangle(0, 256, 32, 32), tilemap.Vision);
                        else if (level[i] == 3) spriteBatch.Draw(texture, new Rectangle((int)TilePos[i].X * 32, ((int)TilePos[i].Y * 32) - 28, 32, 32), new Rectangle(32, 256, 32, 32), tilemap.Vision);
                    }
                }
            }

            //health, towers only
            for (int i = 0; i < 400; i++)
            {
                // Selected, visible, live towers with ids below 9 get an hp bar above the tile.
                if (elossa[i] && selected[i] && !hidden[i] && id[i] < 9)
                {
                    //usual hp
                    if (id[i] < 18)
                    {
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 - 5, 32, 7), Color.Red);
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 - 5, 32 * (int)hp[i] / (int)maxhp[i], 7), Color.Green);
                    }
                    else//bigger size
                    {
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 - 5, 64, 7), Color.Red);
                        spriteBatch.Draw(hpbar, new Rectangle((int)TilePos[i].X * 32, (int)TilePos[i].Y * 32 - 5, 64 * (int)hp[i] / (int)maxhp[i], 7), Color.Green);
                    }
                }
            }
        }
        //Draws info for whatever building is selected
        public void DrawInfo(SpriteBatch spriteBatch, Texture2D Texture, Texture2D MageTex, Texture2D WarriorTex,
                            Texture2D hpbar,Texture2D square_open,Texture2D minimarks2, SpriteFont Font,SpriteFont Font2,Texture2D VillagerTex,
                            Texture2D mary,Texture2D rose,Texture2D dwarf,Input input,Villager[] villager,Tilemap tilemap)
        {
            // Each selected slot below 400 draws into the same panel positions, so several
            // selected slots share the same spots.
            for (int i = 0; i < 400; i++)
            {
                if (selected[i])
                {
                    if (id[i] < 18)
                    {
                        // The icon column is skin for level 0 or 1 and for Arrow and Guntowers,
                        // and otherwise 32 or 64 by level.
                        if(level[i] == 0 || level[i] == 1 || id[i] == 7 || id[i] == 6)
                            spriteBatch.Draw(Texture, new Rectangle(345, 685, 32, 32), new Rectangle(skin[i] * 32, id[i] * 32, 32, 32), Color.White);
                        else if (level[i] == 2)
                            spriteBatch.Draw(Texture, new Rectangle(345, 685, 32, 32), new Rectangle(32, id[i] * 32, 32, 32), Color.White);
                        else if (level[i] == 3)
                            spriteBatch.Draw(Texture, new Rectangle(345, 685, 32, 32), new Rectangle(64, id[i] * 32, 32, 32), Color.White);
                    }
                    else spriteBatch.Draw(Texture, new Rectangle(327, 672, 64, 64), new Rectangle(0, id[i] * 32, 64, 64), Color.White);

                    //Hp/Maxhp
                    spriteBatch.Draw(hpbar, new Rectangle(327, 740, 64, 20), Color.Red);
                    // Uses the same integer scaling as DrawBar on a 64-pixel bar, with the numbers
                    // printed over it.
                    spriteBatch.Draw(hpbar, new Rectangle(327, 740, 64 * (int)hp[i] / (int)maxhp[i], 20), Color.Green);
                    spriteBatch.DrawString(Font, (int)hp[i] + "/" + (int)maxhp[i], new Vector2(332, 741), Color.White);

                    //Name
                    spriteBatch.DrawString(Font, name[i], new Vector2(425, 675), Color.White);

                    //Making
                    if (selected[0])
                    {
                        // The test is on slot 0, not i, so the HQ training buttons appear whenever
                        // slot 0 is selected, whichever slot is being drawn. They are replaced by
                        // a progress bar while slot 0 runs a job.
                        if (making[0] == false)
                        {

                            // The buttons sit at x 435, 490, 545 and 600. The rectangle named
                            // Warrior holds the mage icon and sets makeMage, and the one named
                            // Mage holds the warrior icon and sets makeWarrior.
                            Rectangle Villager = new Rectangle(435, 705, 32, 32);
                            Rectangle Warrior = new Rectangle(490, 705, 32, 32);
                            Rectangle Mage = new Rectangle(545, 705, 32, 32);
                            Rectangle Hero = new Rectangle(600, 705, 32, 32);

                            //villager
                            spriteBatch.Draw(VillagerTex, new Rectangle(439, 705, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                            if (input.MouseRectScreen.Intersects(Villager))
                            {
                                spriteBatch.Draw(square_open, Villager, new Rectangle(0, 0, 68, 68), Color.Lime);
                                minibg = true;
                                // Shows orange text and a red frame when Update would refuse the
                                // request, using tests that repeat Update's conditions.
                                if(Game1.food < 50 || Game1.population >= Game1.maxpopulation)
                                {
                                    spriteBatch.DrawString(Font2, "Villager (K) \n Pop: 1 \n Food: 50", new Vector2(420, 600), Color.Orange);
                                    spriteBatch.Draw(square_open, Villager, new Rectangle(0, 0, 68, 68), Color.Red);
                                }
                                else spriteBatch.DrawString(Font2, "Villager (K) \n Pop: 1 \n Food: 50", new Vector2(420, 600), Color.White);
                                // The click only sets a flag, and Update starts the job on its
                                // next call.
                                if (input.LeftMousePressed()) makeVillager = true;
                            }
                            else spriteBatch.Draw(square_open, Villager, new Rectangle(0, 0, 68, 68), Color.White);

                            //mage
                            spriteBatch.Draw(MageTex, new Rectangle(494, 705, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                            if (input.MouseRectScreen.Intersects(Warrior))
                            {
                                spriteBatch.Draw(square_open, Warrior, new Rectangle(0, 0, 68, 68), Color.Lime);
                                minibg = true;
                                if (Game1.food < 45 || Game1.crystal < 25 || Game1.population >= Game1.maxpopulation || Game1.MagicSchool == false)
                                {
                                    spriteBatch.DrawString(Font2, "Mage (B) \n Pop: 1 \n Food: 45 Crystal: 25 \n Need to have a Magic School", new Vector2(420, 600), Color.Orange);
                                    spriteBatch.Draw(square_open, Warrior, new Rectangle(0, 0, 68, 68), Color.Red);
                                }
                                else spriteBatch.DrawString(Font2, "Mage (B) \n Pop: 1 \n Food: 45 Crystal: 25 \n You need to have a magic school. ", new Vector2(420, 600), Color.White);
                                if (input.LeftMousePressed()) makeMage = true;
                            }
                            else spriteBatch.Draw(square_open, Warrior, new Rectangle(0, 0, 68, 68), Color.White);

                            //hero
                            if (tilemap.heroid == 5) spriteBatch.Draw(mary, new Rectangle(604, 705, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                            if (tilemap.heroid == 6) spriteBatch.Draw(rose, new Rectangle(604, 705, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                            if (tilemap.heroid == 4) spriteBatch.Draw(dwarf, new Rectangle(604, 705, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                            if (input.MouseRectScreen.Intersects(Hero))
                            {
                                spriteBatch.Draw(square_open, Hero, new Rectangle(0, 0, 68, 68), Color.Lime);
                                minibg = true;
                                // The hero button is red while villager 0 is alive, matching
                                // Update's rule that a hero trains only while that slot is empty.
                                if (Game1.food < 100 || Game1.population >= Game1.maxpopulation || villager[0].elossa == true)
                                {
                                    spriteBatch.DrawString(Font2, "Hero (H) \n Pop: 1 \n Food: 100  \n Ressurects hero", new Vector2(420, 600), Color.Orange);
                                    spriteBatch.Draw(square_open, Hero, new Rectangle(0, 0, 68, 68), Color.Red);
                                }
                                else spriteBatch.DrawString(Font2, "Hero (H) \n Pop: 1 \n Food: 100 \n Ressurects hero ", new Vector2(420, 600), Color.White);
                                if (input.LeftMousePressed()) makeHero = true;
                            }
                            else spriteBatch.Draw(square_open, Hero, new Rectangle(0, 0, 68, 68), Color.White);
                            
                            //warrior
                            spriteBatch.Draw(WarriorTex, new Rectangle(549, 705, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                            if (input.MouseRectScreen.Intersects(Mage))
                            {
                                spriteBatch.Draw(square_open, Mage, new Rectangle(0, 0, 68, 68), Color.Lime);
                                minibg = true;
                                if (PopRes == false)
                                {
                                    // Mirrors Update's warrior rule: without Super food, the
                                    // button is blocked when population + 1 >= maxpopulation.
                                    if (Game1.food < 75 || Game1.rock < 15 || Game1.population + 1 >= Game1.maxpopulation || Game1.Barracks == false)
                                    {
                                        spriteBatch.DrawString(Font2, "Warrior (W) \n Pop: 2 \n Food: 75 Rock: 15 \n Need to have a Barracks", new Vector2(420, 600), Color.Orange);
                                        spriteBatch.Draw(square_open, Mage, new Rectangle(0, 0, 68, 68), Color.Red);
                                    }
                                    else spriteBatch.DrawString(Font2, "Warrior (W) \n Pop: 2 \n Food: 75 Rock: 15 \n Need to have a Barracks. ", new Vector2(420, 600), Color.White);
                                }
                                else
                                {
                                    if (Game1.food < 75 || Game1.rock < 15 || Game1.population >= Game1.maxpopulation || Game1.Barracks == false)
                                    {
                                        spriteBatch.DrawString(Font2, "Warrior (W) \n Pop: 1 \n Food: 75 Rock: 15 \n Need to have a Barracks", new Vector2(420, 600), Color.Orange);
                                        spriteBatch.Draw(square_open, Mage, new Rectangle(0, 0, 68, 68), Color.Red);
                                    }
                                    else spriteBatch.DrawString(Font2, "Warrior (W) \n Pop: 1 \n Food: 75 Rock: 15 \n Need to have a Barracks. ", new Vector2(420, 600), Color.White);
                                }
                                if (input.LeftMousePressed()) makeWarrior = true;
                            }
                            else spriteBatch.Draw(square_open, Mage, new Rectangle(0, 0, 68, 68), Color.White);     
                        }
                        else if (making[0] == true)
                        {
                            spriteBatch.Draw(hpbar, new Rectangle(475, 700, 128, 20), Color.White);
                            // A 128-pixel bar: make 10 out of maketime 25 fills 128 * 10 / 25 = 51
                            // pixels.
                            spriteBatch.Draw(hpbar, new Rectangle(475, 700, 128 * (int)make[0] / (int)maketime[0], 20), Color.Yellow);

                            if (tehdaan[0] == 1) spriteBatch.DrawString(Font, "Making: Villager", new Vector2(480, 700), Color.Black);
                            if (tehdaan[0] == 2) spriteBatch.DrawString(Font, "Making: Warrior", new Vector2(480, 700), Color.Black);
                            if (tehdaan[0] == 3) spriteBatch.DrawString(Font, "Making: Mage", new Vector2(480, 700), Color.Black);
                            if (tehdaan[0] == 14) spriteBatch.DrawString(Font, "Ressing: Hero", new Vector2(480, 700), Color.Black);
                        }
                    }

                    //research
                    Rectangle ResPos11 = new Rectangle(435, 705, 32, 32);
                    // Research icons sit at 435, 475 and 515 on row 705, the same spots as the
                    // market and HQ buttons. A research icon disappears once the research is
                    // started or done.
                    Rectangle ResPos21 = new Rectangle(475, 705, 32, 32);
                    Rectangle ResPos31 = new Rectangle(515, 705, 32, 32);
                    Rectangle VResPos11;
                    // Barracks panel while idle. Clicks set the XResMouse flags that Update reads.
                    if (selected[i] && id[i] == 28 && making[i] == false && buildingready[i] && elossa[i])
                    {
                        if (HpRes2 == false && HpRes == false)
                        {
                            if (input.MouseRectScreen.Intersects(ResPos11))
                            {
                                minibg = true;
                                spriteBatch.Draw(minimarks2, ResPos11, new Rectangle(0, 64, 32, 32), Color.White);
                                spriteBatch.DrawString(Font2, "Armored (A) \n Food: 30 Rock: 30 \n Adds +10 hp to units.", new Vector2(420, 600), Color.White);
                                if(input.LeftMousePressed())HpResMouse = true;
                            }
                            else spriteBatch.Draw(minimarks2, ResPos11, new Rectangle(0, 64, 32, 32), Color.LightGray);
                        }
                        if (PopRes2 == false && PopRes == false)
                        {
                            if (input.MouseRectScreen.Intersects(ResPos21))
                            {
                                minibg = true;
                                spriteBatch.Draw(minimarks2, ResPos21, new Rectangle(64, 64, 32, 32), Color.White);
                                spriteBatch.DrawString(Font2, "Super food (S) \n Food: 50 Rock: 50 \n Warriors take now on only +1Population.", new Vector2(420, 600), Color.White);
                                if(input.LeftMousePressed())PopResMouse = true;
                            }
                            else spriteBatch.Draw(minimarks2, ResPos21, new Rectangle(64, 64, 32, 32), Color.LightGray);
                        }
                        if (TrainRes2 == false && TrainRes == false)
                        {
                            if (input.MouseRectScreen.Intersects(ResPos31))
                            {
                                minibg = true;
                                spriteBatch.Draw(minimarks2, ResPos31, new Rectangle(96, 64, 32, 32), Color.White);
                                spriteBatch.DrawString(Font2, "Intense Training (T) \n Food: 75 Wood: 25 \n Units are trained -10sec faster.", new Vector2(420, 600), Color.White);
                                if(input.LeftMousePressed())TrainResMouse = true;
                            }
                            else spriteBatch.Draw(minimarks2, ResPos31, new Rectangle(96, 64, 32, 32), Color.LightGray);
                        }
                        // The warrior button sits 40 pixels right of the third research icon, at x
                        // 555.
                        VResPos11 = new Rectangle(ResPos31.X + 40, ResPos31.Y, 32, 32);
                        spriteBatch.Draw(WarriorTex, new Rectangle(VResPos11.X + 4, ResPos31.Y, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                        if (input.MouseRectScreen.Intersects(VResPos11))
                        {
                            spriteBatch.Draw(square_open, VResPos11, new Rectangle(0, 0, 68, 68), Color.Lime);
                            minibg = true;
                            if (PopRes == false)
                            {
                                if (Game1.food < 75 || Game1.rock < 15 || Game1.population + 1 >= Game1.maxpopulation || Game1.Barracks == false)
                                {
                                    spriteBatch.DrawString(Font2, "Warrior (W) \n Pop: 2 \n Food: 75 Rock: 15 \n Need to have a Barracks", new Vector2(420, 600), Color.Orange);
                                    spriteBatch.Draw(square_open, VResPos11, new Rectangle(0, 0, 68, 68), Color.Red);
                                }
                                else spriteBatch.DrawString(Font2, "Warrior (W) \n Pop: 2 \n Food: 75 Rock: 15 \n Need to have a Barracks. ", new Vector2(420, 600), Color.White);
                            }
                            else
                            {
                                if (Game1.food < 75 || Game1.rock < 15 || Game1.population >= Game1.maxpopulation || Game1.Barracks == false)
                                {
                                    spriteBatch.DrawString(Font2, "Warrior (W) \n Pop: 1 \n Food: 75 Rock: 15 \n Need to have a Barracks", new Vector2(420, 600), Color.Orange);
                                    spriteBatch.Draw(square_open, VResPos11, new Rectangle(0, 0, 68, 68), Color.Red);
                                }
                                else spriteBatch.DrawString(Font2, "Warrior (W) \n Pop: 1 \n Food: 75 Rock: 15 \n Need to have a Barracks. ", new Vector2(420, 600), Color.White);
                            }
                            if (input.LeftMousePressed()) makeWarriorSchool = true;
                        }
                        else spriteBatch.Draw(square_open, VResPos11, new Rectangle(0, 0, 68, 68), Color.White);
                    }

                    
                    // ResPos12 and ResPos22 share a spot. Tools shows only before Tools starts,
                    // and Crystal Tools only after Tools is done, so the two never show together.
                    Rectangle ResPos12 = new Rectangle(435, 705, 32, 32);
                    Rectangle ResPos22 = new Rectangle(435, 705, 32, 32);
                    Rectangle ResPos32 = new Rectangle(475, 705, 32, 32);
                    Rectangle ResPos42 = new Rectangle(515, 705, 32, 32);

                    // Workshop panel while idle. Clicks set the click flags for Tools, Crystal
                    // Tools, Spyglass and Cost effciency.
                    if (selected[i] && id[i] == 20 && making[i] == false && buildingready[i] && elossa[i])
                    {
                        if (ToolsRes2 == false && ToolsRes == false)
                        {
                            if (input.MouseRectScreen.Intersects(ResPos12))
                            {
                                minibg = true;
                                spriteBatch.Draw(minimarks2, ResPos12, new Rectangle(0, 32, 32, 32), Color.White);
                                spriteBatch.DrawString(Font2, "Tools (T) \n Wood: 30 Rock: 100 \n Speeds up resource cathering.", new Vector2(420, 600), Color.White);
                                if(input.LeftMousePressed())ToolsResMouse = true;
                            }
                            else spriteBatch.Draw(minimarks2, ResPos12, new Rectangle(0, 32, 32, 32), Color.LightGray);
                        }
                        if (Tools2Res2 == false && Tools2Res == false && ToolsRes == true)
                        {
                            if (input.MouseRectScreen.Intersects(ResPos22))
                            {
                                minibg = true;
                                spriteBatch.Draw(minimarks2, ResPos22, new Rectangle(32, 32, 32, 32), Color.White);
                                spriteBatch.DrawString(Font2, "Crystal Tools (T) \n Wood: 60 Crystal: 100 \n Speeds up even futher resource cathering.", new Vector2(420, 600), Color.White);
                                if(input.LeftMousePressed())Tools2ResMouse = true;
                            }
                            else spriteBatch.Draw(minimarks2, ResPos22, new Rectangle(32, 32, 32, 32), Color.LightGray);
                        }
                        if (RangeRes2 == false && RangeRes == false)
                        {
                            if (input.MouseRectScreen.Intersects(ResPos32))
                            {
                                minibg = true;
                                spriteBatch.Draw(minimarks2, ResPos32, new Rectangle(64, 32, 32, 32), Color.White);
                                spriteBatch.DrawString(Font2, "Spyglass (S) \n Wood: 75 Crystal: 100 \n Gives +1 Range to Towers.", new Vector2(420, 600), Color.White);
                                if(input.LeftMousePressed())RangeResMouse = true;
                            }
                            else spriteBatch.Draw(minimarks2, ResPos32, new Rectangle(64, 32, 32, 32), Color.LightGray);
                        }
                        if (CostRes2 == false && CostRes == false)
                        {
                            if (input.MouseRectScreen.Intersects(ResPos42))
                            {
                                minibg = true;
                                spriteBatch.Draw(minimarks2, ResPos42, new Rectangle(96, 32, 32, 32), Color.White);
                                spriteBatch.DrawString(Font2, "Cost effciency (C) \n Wood: 100 Rock: 100 \n Buildings cost is reduced.", new Vector2(420, 600), Color.White);
                                if(input.LeftMousePressed())CostResMouse = true;
                            }
                            else spriteBatch.Draw(minimarks2, ResPos42, new Rectangle(96, 32, 32, 32), Color.LightGray);
                        }
                    }

                    //market
                    if (selected[i] && id[i] == 30 && making[i] == false && buildingready[i] && elossa[i])
                    {

                        // The tooltips show the current rising prices from fcost, wcost and rcost.
                        if (input.MouseRectScreen.Intersects(Food))
                        {
                            minibg = true;
                            spriteBatch.Draw(minimarks2, Food, new Rectangle(0, 96, 32, 32), Color.White);
                            spriteBatch.DrawString(Font2, "Crystal to Food (Q) \n Crystal:"+fcost+"\nBuy 50 food with crystals\n+5 cost every buy", new Vector2(420, 600), Color.White);
                        }
                        else spriteBatch.Draw(minimarks2, Food, new Rectangle(0, 96, 32, 32), Color.LightGray);
                        if (input.MouseRectScreen.Intersects(Wood))
                        {
                            minibg = true;
                            spriteBatch.Draw(minimarks2, Wood, new Rectangle(32, 96, 32, 32), Color.White);
                            spriteBatch.DrawString(Font2, "Crystal to Wood (W) \n Crystal:" + wcost + "\nBuy 50 wood with crystals\n+5 cost every buy", new Vector2(420, 600), Color.White);
                        }
                        else spriteBatch.Draw(minimarks2, Wood, new Rectangle(32, 96, 32, 32), Color.LightGray);
                        if (input.MouseRectScreen.Intersects(Rock))
                        {
                            minibg = true;
                            spriteBatch.Draw(minimarks2, Rock, new Rectangle(64, 96, 32, 32), Color.White);
                            spriteBatch.DrawString(Font2, "Crystal to Rock (E) \n Crystal:" + rcost + "\nBuy 50 rock with crystals\n+5 cost every buy", new Vector2(420, 600), Color.White);
                        }
                        else spriteBatch.Draw(minimarks2, Rock, new Rectangle(64, 96, 32, 32), Color.LightGray);
                    }

                    //Magicschool
                    Rectangle ResPos13 = new Rectangle(435, 705, 32, 32);
                    Rectangle ResPos23 = new Rectangle(475, 705, 32, 32);
                    Rectangle ResPos33 = new Rectangle(515, 705, 32, 32);

                    // Magic School panel while idle, with three research icons and a mage button.
                    if (selected[i] && id[i] == 24 && making[i] == false && buildingready[i] && elossa[i])
                    {
                        if (NoFogRes2 == false && NoFogRes == false)
                        {
                            // The fog research icon reacts only when tilemap.level is not 0,
                            // matching Update's test.
                            if (input.MouseRectScreen.Intersects(ResPos13) && tilemap.level != 0)
                            {
                                minibg = true;
                                spriteBatch.Draw(minimarks2, ResPos13, new Rectangle(0, 0, 32, 32), Color.White);
                                spriteBatch.DrawString(Font2, "Marco Polo (F) \n Food: 50 Crystal: 50 \n Removes the fog and \n shows all possbile spawn locations.", new Vector2(420, 600), Color.White);
                                if(input.LeftMousePressed())NoFogResMouse = true;
                            }
                            else spriteBatch.Draw(minimarks2, ResPos13, new Rectangle(0, 0, 32, 32), Color.LightGray);
                        }
                        if (TrueDamRes2 == false && TrueDamRes == false)
                        {
                            if (input.MouseRectScreen.Intersects(ResPos23))
                            {
                                minibg = true;
                                spriteBatch.Draw(minimarks2, ResPos23, new Rectangle(96, 0, 32, 32), Color.White);
                                spriteBatch.DrawString(Font2, "Ignite (G) \n Food: 50 Crystal: 75 \n +2.5 true damage to every tower", new Vector2(420, 600), Color.White);
                                if(input.LeftMousePressed())TrueDamResMouse = true;
                            }
                            else spriteBatch.Draw(minimarks2, ResPos23, new Rectangle(96, 0, 32, 32), Color.LightGray);
                        }
                        if (LongDayRes2 == false && LongDayRes == false)
                        {
                            if (input.MouseRectScreen.Intersects(ResPos33))
                            {
                                minibg = true;
                                spriteBatch.Draw(minimarks2, ResPos33, new Rectangle(64, 0, 32, 32), Color.White);
                                spriteBatch.DrawString(Font2, "Day'n Night (D) \n Wood: 30 Crystal: 50 Rock: 30 \n Increases the time of day +15 sec", new Vector2(420, 600), Color.White);
                                if(input.LeftMousePressed())LongDayResMouse = true;
                            }
                            else spriteBatch.Draw(minimarks2, ResPos33, new Rectangle(64, 0, 32, 32), Color.LightGray);
                        }

                        // The mage button sits 40 pixels right of the third research icon, at x
                        // 555.
                        Rectangle VResPos13 = new Rectangle(ResPos33.X + 40, ResPos33.Y, 32, 32);
                        spriteBatch.Draw(MageTex, new Rectangle(VResPos13.X + 4, VResPos13.Y, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                        if (input.MouseRectScreen.Intersects(VResPos13))
                        {
                            spriteBatch.Draw(square_open, VResPos13, new Rectangle(0, 0, 68, 68), Color.Lime);
                            minibg = true;
                            if (Game1.food < 45 || Game1.crystal < 25 || Game1.population >= Game1.maxpopulation || Game1.MagicSchool == false)
                            {
                                spriteBatch.DrawString(Font2, "Mage (B) \n Pop: 1 \n Food: 45 Crystal: 25 \n Need to have a Magic School", new Vector2(420, 600), Color.Orange);
                                spriteBatch.Draw(square_open, VResPos13, new Rectangle(0, 0, 68, 68), Color.Red);
                            }
                            else spriteBatch.DrawString(Font2, "Mage (B) \n Pop: 1 \n Food: 45 Crystal: 25 \n You need to have a magic school. ", new Vector2(420, 600), Color.White);
                            if (input.LeftMousePressed()) makeMageSchool = true;
                        }
                        else spriteBatch.Draw(square_open, VResPos13, new Rectangle(0, 0, 68, 68), Color.White); 

                    }
                    else if(making[i] == true && elossa[i] == true && i != 0)
                    {
                        // This else belongs to the Magic School test. Any other selected slot
                        // except 0 that is alive and running a job shows its progress bar and job
                        // name.
                        spriteBatch.Draw(hpbar, new Rectangle(475, 700, 128, 20), Color.White);
                        spriteBatch.Draw(hpbar, new Rectangle(475, 700, 128 * (int)make[i] / (int)maketime[i], 20), Color.Yellow);
                        if (id[i] == 24)
                        {
                            if (tehdaan[i] == 3)
                            {
                                spriteBatch.DrawString(Font, "Making: Mage", new Vector2(480, 700), Color.Black);
                            }
                            if (tehdaan[i] == 4)//no fog
                            {
                                spriteBatch.DrawString(Font, "Marco Polo", new Vector2(480, 700), Color.Black);
                            }
                            if (tehdaan[i] == 5)
                            {
                                spriteBatch.DrawString(Font, "Ignite", new Vector2(480, 700), Color.Black);
                            }
                            if (tehdaan[i] == 6)
                            {
                                spriteBatch.DrawString(Font, "Day'n Night", new Vector2(480, 700), Color.Black);
                            }
                        }
                        if (id[i] == 20)
                        {
                            if (tehdaan[i] == 7)//tools
                            {
                                spriteBatch.DrawString(Font, "Tools", new Vector2(480, 700), Color.Black);
                            }
                            if (tehdaan[i] == 8)//costeffiency
                            {
                                spriteBatch.DrawString(Font, "Cost effciency", new Vector2(480, 700), Color.Black);
                            }
                            if (tehdaan[i] == 9)//spyglas
                            {
                                spriteBatch.DrawString(Font, "Spyglass", new Vector2(480, 700), Color.Black);
                            }
                            if (tehdaan[i] == 10)//crystaltools
                            {
                                spriteBatch.DrawString(Font, "Crystal Tools", new Vector2(480, 700), Color.Black);
                            }
                        }
                        if (id[i] == 28)
                        {
                            if (tehdaan[i] == 2)
                            {
                                spriteBatch.DrawString(Font, "Making: Warrior", new Vector2(480, 700), Color.Black);
                            }
                            if (tehdaan[i] == 11)//hp res
                            {
                                spriteBatch.DrawString(Font, "Armored", new Vector2(480, 700), Color.Black);
                            }
                            if (tehdaan[i] == 12)//popres
                            {
                                spriteBatch.DrawString(Font, "Super food", new Vector2(480, 700), Color.Black);
                            }
                            if (tehdaan[i] == 13)
                            {
                                spriteBatch.DrawString(Font, "Intense training", new Vector2(480, 700), Color.Black);
                            }
                        }
                    }
                        
                    //Mines
                    if (id[i] == 26)
                    {
                        // Mines show the shared road-search result and Game1.VillagersInMines.
                        if (crystalpathfound == true)
                        {
                            spriteBatch.DrawString(Font, "Path found", new Vector2(420, 700), Color.White);
                            spriteBatch.DrawString(Font, "Villagers:" + Game1.VillagersInMines, new Vector2(420, 740), Color.White);
                        }
                        else spriteBatch.DrawString(Font, "Path not found. \nConstruct Road between \nHQ and Crystal mines", new Vector2(420, 700), Color.LightPink);
                    }

                    //towers only
                    if (id[i] <= 12)
                    {
                        // Tower stats for ids up to 12. With Ignite, only the text gains +(2.5);
                        // damage[i] itself is not changed here.
                        if(TrueDamRes == false)spriteBatch.DrawString(Font, "Damage:" + damage[i], new Vector2(425, 690), Color.White);
                        else spriteBatch.DrawString(Font, "Damage:" + damage[i] + " +(2.5)", new Vector2(425, 690), Color.White);
                        spriteBatch.DrawString(Font, "ArmorPen:" + armorpen[i] + "%", new Vector2(425, 710), Color.White);
                        spriteBatch.DrawString(Font, "Attack speed:" + attackspeed[i], new Vector2(425, 730), Color.White);
                        spriteBatch.DrawString(Font, "Level:" + level[i], new Vector2(555, 670), Color.White);
                        spriteBatch.DrawString(Font, "Mages:" + MageCount[i] + "/" + MaxMage[i], new Vector2(555, 690), Color.White);
                        spriteBatch.DrawString(Font, "Warrior:" + WarriorCount[i] + "/" + MaxWarrior[i], new Vector2(555, 710), Color.White);
                        spriteBatch.DrawString(Font, "Villager:" + VillagerCount[i] + "/" + MaxVillager[i], new Vector2(555, 730), Color.White);
                    }
                } 
            }
        }
        //Buildmenu
        public void DrawBuildMenu(SpriteBatch spriteBatch,Texture2D Texture,Texture2D road,SpriteFont FontSmall,Texture2D square,Input input)
        {
            // The top row holds eight 32-pixel icons from x 422 in 32-pixel steps, and the bottom
            // row four 64-pixel icons for the 2x2 types.
            Rectangle BPos11    = new Rectangle(422, 670, 32, 32);
            Rectangle BPos21    = new Rectangle(454, 670, 32, 32);
            Rectangle BPos31    = new Rectangle(486, 670, 32, 32);
            Rectangle BPos41    = new Rectangle(518, 670, 32, 32);
            Rectangle BPos51    = new Rectangle(550, 670, 32, 32);
            Rectangle BPos61    = new Rectangle(582, 670, 32, 32);
            Rectangle BPos71    = new Rectangle(614, 670, 32, 32);
            Rectangle BPos81    = new Rectangle(646, 670, 32, 32);

            Rectangle BPos12    = new Rectangle(422,703,64,64);
            Rectangle BPos22    = new Rectangle(486,703,64,64);
            Rectangle BPos32    = new Rectangle(550,703,64,64);
            Rectangle BPos42    = new Rectangle(614,703, 64, 64);
            Rectangle BPos52    = new Rectangle(646, 703, 32, 32);

            //Tower mark
            spriteBatch.Draw(Texture, BPos11, new Rectangle(0, 32, 32, 32), Color.White);
            // Hovering shows the live costs, so cost effciency reductions appear, and a click sets
            // whatbuilding just like the hotkey.
            if (input.MouseRectScreen.Intersects(BPos11))
            {
                spriteBatch.DrawString(FontSmall, "Firetower (1) \nWood:" + woodcost[1] + "\nRock:" + rockcost[1] + "\nCrystal:" + crystalcost[1] + "\nMakes splash damage", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 1;
                minibg = true;
            }               
    
            spriteBatch.Draw(Texture, BPos21, new Rectangle(0, 64, 32, 32), Color.White);
            if (input.MouseRectScreen.Intersects(BPos21))
            {
                spriteBatch.DrawString(FontSmall, "Icetower (2) \nWood:" + woodcost[2] + "\nRock:" + rockcost[2] + "\nCrystal:" + crystalcost[2] + "\nSlows movement speed", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 2;
                minibg = true;
            }
                
            spriteBatch.Draw(Texture, BPos31, new Rectangle(0, 96, 32, 32), Color.White);
            if (input.MouseRectScreen.Intersects(BPos31))
            {
                spriteBatch.DrawString(FontSmall, "Holytower (3) \nWood:" + woodcost[3] + "\nRock:" + rockcost[3] + "\nCrystal:" + crystalcost[3] + "\nMakes extra damage to armored units", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 3;
                minibg = true;
            }

            // Source rows are id*32: Arrowtower 6*32 = 192, Guntower 224, House 416, Warehouse
            // 448, Workshop 640, Magic School 768, Barracks 896 and Market 960.
            spriteBatch.Draw(Texture, BPos41, new Rectangle(0, 192, 32, 32), Color.White);
            if (input.MouseRectScreen.Intersects(BPos41))
            {
                spriteBatch.DrawString(FontSmall, "Arrowtower (4) \nWood:" + woodcost[6] + "\nRock:" + rockcost[6] + "\nCrystal:" + crystalcost[6] + "\nFast attack speed", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 6;
                minibg = true;
            }

            spriteBatch.Draw(Texture, BPos51, new Rectangle(0, 224, 32, 32), Color.White);
            if (input.MouseRectScreen.Intersects(BPos51))
            {
                spriteBatch.DrawString(FontSmall, "Guntower (5) \nWood:" + woodcost[7] + "\nRock:" + rockcost[7] + "\nCrystal:" + crystalcost[7] + "\nExtra damage to armored units", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 7;
                minibg = true;
            }
            //House
            spriteBatch.Draw(Texture, BPos61, new Rectangle(0, 416, 32, 32), Color.White);
            if (input.MouseRectScreen.Intersects(BPos61))
            {
                spriteBatch.DrawString(FontSmall, "House (E) \nWood:" + woodcost[13] + "\nRock:" + rockcost[13] + "\nCrystal:" + crystalcost[13] +"\nAdds +5 capacity to maximum population", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 13;
                minibg = true;
            }
            //Warehouse
            spriteBatch.Draw(Texture, BPos71, new Rectangle(0, 448, 32, 32), Color.White);
            if (input.MouseRectScreen.Intersects(BPos71))
            {
                spriteBatch.DrawString(FontSmall, "Warehouse (W) \nWood:" + woodcost[14] + "\nRock:" + rockcost[14] + "\nCrystal:" + crystalcost[14] + "\nUsed to storage resources", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 14;
                minibg = true;
            }

            //Workshop
            spriteBatch.Draw(Texture, BPos12, new Rectangle(0, 640, 64, 64), Color.White);
            if (input.MouseRectScreen.Intersects(BPos12))
            {
                spriteBatch.DrawString(FontSmall, "Workshop (C) \nWood:" + woodcost[20] + "\nRock:" + rockcost[20] + "\nCrystal:" + crystalcost[20] + "\nUpgrades to economy", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 20;
                minibg = true;
            }
            //School of magic
            spriteBatch.Draw(Texture, BPos22, new Rectangle(0, 768, 64, 64), Color.White);
            if (input.MouseRectScreen.Intersects(BPos22))
            {
                spriteBatch.DrawString(FontSmall, "Magic School (T) \nWood:" + woodcost[24] + "\nRock:" + rockcost[24] + "\nCrystal:" + crystalcost[24] + "\nMagical upgrades and allows to train mages", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 24;
                minibg = true;
            }
            //Barracks
            spriteBatch.Draw(Texture, BPos32, new Rectangle(0,896,64,64), Color.White);
            if (input.MouseRectScreen.Intersects(BPos32))
            {
                spriteBatch.DrawString(FontSmall, "Barracks (X) \nWood:" + woodcost[28] + "\nRock:" + rockcost[28] + "\nCrystal:" + crystalcost[28] + "\nUpgrades to towers and allows to train warriors", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 28;
                minibg = true;
            }
            //Market
            spriteBatch.Draw(Texture, BPos42, new Rectangle(0, 960, 64, 64), Color.White);
            if (input.MouseRectScreen.Intersects(BPos42))
            {
                spriteBatch.DrawString(FontSmall, "Market (A) \nWood:" + woodcost[30] + "\nRock:" + rockcost[30] + "\nCrystal:" + crystalcost[30] + "\nBuy resources with crystals", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 30;
                minibg = true;
            }
    
            //Road
            spriteBatch.Draw(road, BPos81, new Rectangle(0, 0, 32, 32), Color.White);
            if (input.MouseRectScreen.Intersects(BPos81))
            {
                spriteBatch.DrawString(FontSmall, "Road (R) \nWood:" + woodcost[50] + "\nRock:" + rockcost[50] + "\nCrystal:" + crystalcost[50] + "\nConnects Crystal mine and Hq for carts.", new Vector2(410, 600), Color.White);
                if (input.LeftMousePressed()) whatbuilding = 50;
                minibg = true;
            }
        }
        /// <summary>
        /// Empties every slot and resets researches, prices and timers. Fields such as id,
        /// selected, level, tehdaan, name and the market click flags are not touched here and keep
        /// their old values until they are overwritten.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < 500; i++)
            {
                hp[i] = 0;
                build[i] = 0;
                buildingready[i] = false;
                elossa[i] = false;
                hidden[i] = false;
                crystalpathfound = false;
                tuhottu[i] = false;
                makeMageSchool = false;
                makeWarriorSchool = false;
                skin[i] = 0;
                once[i] = false;
                // The scalar resets sit inside the loop and are simply repeated for every slot.
                rcost = 50; wcost = 50; fcost = 50;

                B_Range = 120;

                //re balance production costs
                if (CostRes && i == 0)
                {
                    // Runs once, for i == 0, and before CostRes is cleared below. It adds back the
                    // 10 taken off each cost above 10, so a cost of 50 that was reduced to 40
                    // returns to 50.
                    for (int j = 0; j < 30; j++)
                    {
                        if (rockcost[j] > 10) rockcost[j] += 10;
                        if (woodcost[j] > 10) woodcost[j] += 10;
                        if (crystalcost[j] > 10) crystalcost[j] += 10;
                    }
                }
                //reseraches
                buildmenu = false;
                // Clearing XRes2 lets every research start again, and easy mode grants Tools again
                // on the next Update.
                CostRes = false;HpRes = false;LongDayRes = false;NoFogRes = false;PopRes = false;
                RangeRes = false;Tools2Res = false;ToolsRes = false;TrainRes = false;TrueDamRes = false;
                CostRes2 = false;HpRes2 = false;LongDayRes2 = false;NoFogRes2 = false;PopRes2 = false;
                RangeRes2 = false;Tools2Res2 = false;ToolsRes2 = false;TrainRes2 = false;TrueDamRes2 = false;
                CostResMouse = false;HpResMouse = false;LongDayResMouse = false;NoFogResMouse = false;PopResMouse = false;
                RangeResMouse = false;Tools2ResMouse = false;ToolsResMouse = false;TrainResMouse = false;TrueDamResMouse = false;

                rally[i] = false;
                TilePos[i] = Vector2.Zero;

                attacktime[i] = 0;
                aika = 0;

                FoodCount[i] = 0;
                making[i] = false;
                VillagerCount[i] = 0;
                MageCount[i] = 0;
                WarriorCount[i] = 0;

                // Setting lkm back to 0 makes the next MakeBuilding reuse slot 0, which the rest
                // of the class treats as the headquarters.
                lkm = 0;

            }
            
        }
    }
}
