/*
 * Simulates and draws one game unit on a grid of 32-pixel tiles. The unit is a worker, warrior,
 * mage or one of three hero types, chosen by id. Each frame, Update refreshes the tile
 * coordinates, applies mouse and keyboard orders, and moves the unit by copying position and
 * facing flags back from the astar or airoad path object. It then runs the logic for the unit's
 * id: gathering and dumping resources, building and repairing, merging into a building, or
 * targeting monsters and launching kudit projectiles. Draw, DrawBar, DrawInfo and DrawInfo2 read
 * the flags and counters Update leaves, and DrawInfo also writes orders back when its buttons are
 * clicked. MakeVillager or MakeVillager_Color must run before Update to give the unit an id,
 * position and hp, and Reset returns the object to a not-alive state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace deadbuild
{
    /// <summary>
    /// Holds all state for one unit as fields. Many of the bool fields act as job flags that Update
    /// raises while clearing the others in the same block, so a new job has to clear the existing
    /// flags in the same places.
    /// </summary>
    class Villager
    {
        /// <summary>
        /// 1 = Villager
        /// 2 = Warrior
        /// 3 = Mage
        /// 4-6 = Heroes
        /// </summary>
        public int id;
        private string name;
        /// <summary>
        /// When hp is 0 or below, the next Update marks the unit not elossa and dead. The Delete
        /// key, the Kill button and the merge into a building all end a unit by writing 0 here.
        /// </summary>
        public int hp;
        /// <summary>
        /// Divisor for every health-bar width, computed in integer math. For example, hp 50 with
        /// maxhp 100 on a 64-pixel bar gives 64*50/100 = 32 green pixels.
        /// </summary>
        public int maxhp;
        public int armor;
        /// <summary>
        /// Carried amounts. Each grows by workspeed per tick while gathering, and 10 is the full
        /// load that sends the unit to a depot.
        /// </summary>
        private float wood;
        private float rock;
        private float crystal;
        private float food;
        /// <summary>
        /// Passed to astar.Update as the move speed, and set to 1.0 by MakeVillager.
        /// </summary>
        private float speed;
        /// <summary>
        /// Amount gathered per Update tick. At 0.015 a load of 10 takes about 667 ticks, at 0.025
        /// (ToolsRes) it takes 400, and at 0.035 (Tools2Res) about 286.
        /// </summary>
        private float workspeed = 0.015f;
        /// <summary>
        /// Snapshots taken just before each gathering step. The idling check compares wood against
        /// its snapshot from the same tick, but food and rock against snapshots from the previous
        /// tick, because those two are taken after the check.
        /// </summary>
        private float oldwood;
        private float oldrock;
        private float oldfood;
        /// <summary>
        /// True while hp &gt; 0. It is recomputed near the top of each Update and gates movement,
        /// selection and drawing.
        /// </summary>
        public bool elossa;
        public bool selected;
        public bool repairing;
        public bool woodcutting;
        public bool foodcath;
        public bool mining;
        public bool crystalcath;
        /// <summary>
        /// Copied each frame from the active path object. It tells the work blocks that the unit
        /// has stopped and may act on an adjacent tile.
        /// </summary>
        public bool idle;
        /// <summary>
        /// Written only by DrawBar; set when the idle icon is shown.
        /// </summary>
        public bool idle2;
        /// <summary>
        /// Passed to the path update as the go flag. Heroes clear it to stand still while shooting.
        /// </summary>
        public bool move;
        public bool resourcedumping;
        /// <summary>
        /// Set when a gathering job made no progress this tick, which requests a search for a new
        /// resource node at the current Target.
        /// </summary>
        public bool idling;
        /// <summary>
        /// True while a worker on the crystal job is inside the cart loop. Draw and DrawBar skip
        /// the sprite, bar and selection box while it is set.
        /// </summary>
        public bool hide;
        /// <summary>
        /// Selects airoad instead of astar for movement; set while the crystal job is within reach
        /// of its pickup point.
        /// </summary>
        public bool carts;
        /// <summary>
        /// Set on death. Together with once2 and upped it lets the death sound and particles fire a
        /// single time.
        /// </summary>
        public bool dead;
        /// <summary>
        /// Pixel position of the sprite's top-left corner. TilePosition is this divided by 32 and
        /// truncated each Update.
        /// </summary>
        public Vector2 Position;
        public Vector2 TilePosition;
        public Vector2 Target;
        public Vector2 TargetTilePos;
        /// <summary>
        /// Where a worker returns after dumping a load at a depot.
        /// </summary>
        public Vector2 OldTarget;
        /// <summary>
        /// 24x32 hitbox used for drag-selection.
        /// </summary>
        public Rectangle Rect;
        /// <summary>
        /// Tile difference from the unit to building that. A length of exactly 1 means orthogonally
        /// adjacent.
        /// </summary>
        Vector2 BuildingOffset;
        /// <summary>
        /// Each one-shot request asks for a search for the nearest node of the last job's kind
        /// after a dump.
        /// </summary>
        private bool newtree;
        private bool newbush;
        private bool newrock;
        /// <summary>
        /// Armed by MakeVillager and consumed by the death-effects block.
        /// </summary>
        private bool once2;
        /// <summary>
        /// Set when the unit merges into a building, so its hp-0 death plays no sound or particles.
        /// </summary>
        private bool upped;
        /// <summary>
        /// Set only for heroes (id &gt; 3) on death, so a grave sprite stays drawn.
        /// </summary>
        private bool drawgrave;
        /// <summary>
        /// True on ticks where construction progressed, which triggers the dust particles.
        /// </summary>
        private bool rakenna;
        /// <summary>
        /// Shared index. The building scans store a building index here and the gathering scans
        /// store a nature index, and each later block reads whatever was written last.
        /// </summary>
        public int that;
        /// <summary>
        /// Building index of the depot chosen for dumping. The crystal job sets it to 1.
        /// </summary>
        public int mones;
        /// <summary>
        /// Set after the HpRes bonus is applied, so the bonus is not added again.
        /// </summary>
        private bool once;
        /// <summary>
        /// Set when a worker targets a ready building. It is required before that worker will merge
        /// into the building.
        /// </summary>
        private bool goupgrade;
        /// <summary>
        /// Game time after which an idle worker gives up on dumping; set to start time + 5.
        /// </summary>
        private float resdumptime;
        /// <summary>
        /// Game time before which the Stop button ignores clicks. DrawInfo2 sets it when the build
        /// menu is closed, because that close button shares the Stop button's rectangle.
        /// </summary>
        private float again;
        /// <summary>
        /// Draw-side animation counters. frames picks the sprite column (0 to 3), and direction
        /// picks the row (0 up, 1 right, 2 down, 3 left).
        /// </summary>
        private int framecount;
        private int frames;
        private int direction;
        /// <summary>
        /// Index into the monster array of the hero's current target.
        /// </summary>
        private int targetid;
        /// <summary>
        /// Facing flags. They are copied from the path object and then forced on by work blocks so
        /// the sprite faces the tile being worked.
        /// </summary>
        private bool moveup;
        private bool moveright;
        private bool moveleft;
        private bool movedown;
        /// <summary>
        /// 1 for wood, 2 for food, 3 for rock. It survives the gather flags being cleared while
        /// walking to a depot.
        /// </summary>
        private int lastjob = 0;
        private int iconframe;
        /// <summary>
        /// Team colour. Orders are accepted only when it equals Game1.color, and the second sprite
        /// layer is tinted with it.
        /// </summary>
        public Color color;
        private Vector2 WoodNear;
        private Vector2 FoodNear;
        private Vector2 RockNear;
        private bool autoattack;
        private bool shootanimation;
        /// <summary>
        /// Copy of gameTime for this frame, also read by DrawInfo's Stop debounce.
        /// </summary>
        private float time;
        /// <summary>
        /// Earliest time the hero may start another shot.
        /// </summary>
        private float time2;
        /// <summary>
        /// heroframe is the attack animation column (0 to 3). heroframe2 counts ticks toward the
        /// next column.
        /// </summary>
        private float heroframe;
        private float heroframe2;
        /// <summary>
        /// Game-time units added to time between shots.
        /// </summary>
        private float attackspeed = 1f;
        private float damage;
        private float armorpen;
        /// <summary>
        /// Centre-to-centre pixel distance within which a hero stops and fires.
        /// </summary>
        private float range = 75f;
        /// <summary>
        /// True while targetid refers to a monster the hero has locked onto.
        /// </summary>
        private bool havetarget;

        /// <summary>
        /// Sets base stats, but hp stays 0, so the unit is not alive until MakeVillager sets hp.
        /// </summary>
        public Villager()
        {
            maxhp = 100;
            damage = 5f;
            armor = 0;
            idle = true;
            dead = false;
            workspeed = 0.015f;
        }

        /// <summary>
        /// Per-frame step, run in a fixed order. Rect and tile coordinates come from last frame's
        /// Position, and hp is checked before movement so a dead unit does not move. The shared
        /// path step runs before the job blocks, and those blocks rely on the idle and move flags
        /// it produces.
        /// </summary>
        public void Update(Input input, Astar astar, AiRoad airoad, Tilemap tilemap, Nature nature, Buildings buildings, Monster[] monster, float gameTime, Kudit[] kudit, ParticleEngine[] particleEngine,Random Rand)
        {
            time = gameTime;
            // Built before movement, so selection tests last frame's position.
            this.Rect = new Rectangle((int)Position.X, (int)Position.Y, 24, 32);
            // Integer division truncates to the tile. For example, pixel 100 gives tile 3.
            TilePosition.X = (int)Position.X / 32;
            TilePosition.Y = (int)Position.Y / 32;
            TargetTilePos.X = (int)Target.X / 32;
            TargetTilePos.Y = (int)Target.Y / 32;

            // Grants the HpRes bonus: +10 max hp, +10 current hp if alive, and +50 armor. Setting
            // once makes later frames skip it.
            if (!once & buildings.HpRes)
            {
                maxhp = maxhp + 10;
                if (elossa)
                {
                    hp = hp + 10;
                }
                once = true;
                armor = armor + 50;
            }

            // A left release over the unit inside the drag rectangle selects it, if it is alive
            // and not hidden. Clicks inside the bottom panel rectangle keep the selection so panel
            // buttons act on it. Any other left press deselects, unless the build menu is open.
            if (input.selection.Intersects(Rect) && input.LeftMouseReleased() && elossa && !hide)
            {
                selected = true;
            }
            else if (input.MouseRectScreen.Intersects(new Rectangle(212, 668, 600, 100)))
            {
            }
            else if (input.LeftMouseDown() && !buildings.buildmenu)
            {
                selected = false;
            }

            // Alive state is derived from hp every frame rather than stored separately.
            if (hp > 0)
            {
                elossa = true;
            }
            else
            {
                elossa = false;
                selected = false;
                dead = true;
                if (id > 3)
                {
                    drawgrave = true;
                }
            }


            // Runs once per death. Clearing dead and once2 stops repeats, and units that merged
            // into a building (upped) skip it. Rand.Next(1, 3) returns 1 or 2, choosing one of the
            // two sounds.
            if (dead && once2 && upped == false)
            {
                dead = false;
                once2 = false;
                int roll = Rand.Next(1, 3);

                if (Game1.soundeffects)
                {
                    if (roll == 1)
                    {
                        Game1.die1.Play(Game1.volume_s, 0.0f, 0.0f);
                    }
                    else
                    {
                        Game1.die2.Play(Game1.volume_s, 0.0f, 0.0f);
                    }
                }

                // Starts 50 emitters in consecutive particle slots beginning at
                // Game1.ParticlesLkm, placed at the unit's position.
                int first = Game1.ParticlesLkm;
                int last = first + 50;
                for (int i = first; i < last; i++)
                {
                    particleEngine[i].MakeEmmiter(Rand.Next(0, 20) * 0.1f, 0.0f, 0.1f, Rand.Next(0, 613) * 0.01f, Position, new Color(215, 5, 15, Rand.Next(0, 255)), Color.White, new Vector2(Rand.Next(1, 5), Rand.Next(1, 5)), new Vector2(Rand.Next(2, 4), Rand.Next(2, 4)), 25.0f, 1, false, 0.0f, false);
                }
            }

            // While building slot 0 is making item 14, each not-alive hero (id 4 to 6) emits one
            // particle per frame from its sprite centre.
            if (buildings.tehdaan[0] == 14 && buildings.making[0] && !elossa && id > 3 && id <= 6)
            {
                int i = Game1.ParticlesLkm;
                particleEngine[i].MakeEmmiter(Rand.Next(0, 20) * 0.1f, 0.35f, 0.1f, Rand.Next(0, 613) * 0.01f, new Vector2(Position.X + 16, Position.Y + 16), new Color(215, 215, 15, Rand.Next(0, 205)), Color.Aqua, new Vector2(Rand.Next(1, 5), Rand.Next(1, 5)), new Vector2(Rand.Next(0, 3), Rand.Next(0, 3)), Rand.Next(2, 4), 1, true, Rand.Next(5, 15) * 0.01f, false);
            }


            // A right-click move order for a selected unit of the player's colour. All jobs are
            // cleared so the job blocks below can derive a new one from the clicked Target.
            if ((selected) && (input.RightMousePressed()) && (Game1.color == color))
            {
                Target = input.MouseWorldPosition;
                goupgrade = false;
                this.move = true;
                this.crystalcath = false;
                this.foodcath = false;
                this.mining = false;
                this.woodcutting = false;
                this.repairing = false;
                this.resourcedumping = false;
                this.idling = false;

                if (Game1.soundeffects)
                {
                    Game1.way.Play(Game1.volume_s, 0.0f, 0.0f);
                }
            }

            // Only alive units move. carts chooses airoad, which always runs at speed 1.0, over
            // astar.
            if (this.elossa == true)
            {
                if (carts == false)
                {
                    // Target is converted to tiles by integer division. If no path is found,
                    // Target snaps to the tile the finder returned. The facing flags, idle and the
                    // new pixel position are copied back every frame.
                    astar.Update((int)this.TilePosition.X, (int)this.TilePosition.Y,
                                (int)this.Position.X, (int)this.Position.Y,
                                (int)this.Target.X / 32, (int)this.Target.Y / 32,
                                this.speed, this.move, tilemap, false, false);
                    if (astar.pathnotfound)
                    {
                        this.Target.X = astar.TargetX * 32;
                        this.Target.Y = astar.TargetY * 32;
                    }
                    this.moveleft = astar.moveleft;
                    this.moveright = astar.moveright;
                    this.moveup = astar.moveup;
                    this.movedown = astar.movedown;
                    this.idle = astar.idle;

                    this.Position.X = astar.PlayerX2;
                    this.Position.Y = astar.PlayerY2;
                }
                else
                {
                    airoad.Update((int)this.TilePosition.X, (int)this.TilePosition.Y,
                                (int)this.Position.X, (int)this.Position.Y,
                                (int)this.Target.X / 32, (int)this.Target.Y / 32,
                                1.0f, this.move, tilemap);
                    if (airoad.pathnotfound)
                    {
                        this.Target.X = airoad.TargetX * 32;
                        this.Target.Y = airoad.TargetY * 32;
                    }
                    this.moveleft = airoad.moveleft;
                    this.moveright = airoad.moveright;
                    this.moveup = airoad.moveup;
                    this.movedown = airoad.movedown;
                    this.idle = airoad.idle;

                    this.Position.X = airoad.PlayerX2;
                    this.Position.Y = airoad.PlayerY2;

                    // Keeps the astar object's position in step with airoad, so switching back to
                    // astar continues from the same spot.
                    astar.PlayerX2 = Position.X;
                    astar.PlayerY2 = Position.Y;
                }
            }

            // Worker logic. The job flags are set from the clicked tile or building, then each
            // gathering branch runs only when its flag is set and the unit is idle next to a
            // matching node.
            if (id == 1)
            {
                if (buildings.ToolsRes)
                {
                    workspeed = 0.025f;
                }
                // Checked after ToolsRes, so Tools2Res wins when both are set.
                if (buildings.Tools2Res)
                {
                    workspeed = 0.035f;
                }


                // The bounds keep overlay indexes within 0 to 39, since 1248 / 32 = 39. The
                // overlay ranges 1 to 10, 11 to 15 and 16 to 20 pick woodcutting, foodcath or
                // mining, and lastjob records the choice.
                if (Target.X <= 1248 && Target.X >= 0 && Target.Y >= 0 && Target.Y <= 1248)
                {
                    if (tilemap.overlay[(int)Target.Y / 32, (int)Target.X / 32] > 0 && tilemap.overlay[(int)Target.Y / 32, (int)Target.X / 32] <= 10)
                    {
                        woodcutting = true;
                        foodcath = false;
                        mining = false;
                        lastjob = 1;
                    }
                    if (tilemap.overlay[(int)Target.Y / 32, (int)Target.X / 32] > 10 && tilemap.overlay[(int)Target.Y / 32, (int)Target.X / 32] <= 15)
                    {
                        foodcath = true;
                        mining = false;
                        woodcutting = false;
                        lastjob = 2;
                    }
                    if (tilemap.overlay[(int)Target.Y / 32, (int)Target.X / 32] > 15 && tilemap.overlay[(int)Target.Y / 32, (int)Target.X / 32] <= 20)
                    {
                        mining = true;
                        foodcath = false;
                        woodcutting = false;
                        lastjob = 3;
                    }
                }

                // Tests a 1x1 rectangle at Target against 400 building slots. A match on an alive
                // building of the player's colour starts repairing, except on the frame the right
                // button is pressed.
                Rectangle TargetRect = new Rectangle((int)this.Target.X, (int)this.Target.Y, 1, 1);
                for (int i = 0; i < 400; i++)
                {
                    if (buildings.Rect[i].Intersects(TargetRect) && buildings.elossa[i] == true && buildings.color[i] == Game1.color && !input.RightMousePressed())
                    {
                        repairing = true;
                        mining = false;
                        foodcath = false;
                        woodcutting = false;
                        that = i;

                        // Building id 26 turns the order into the crystal job once
                        // crystalpathfound is set. Target becomes building slot 4's tile moved
                        // down one tile (32 pixels).
                        if (buildings.id[i] == 26 && buildings.crystalpathfound)
                        {
                            repairing = false;
                            crystalcath = true;
                            Target.X = buildings.TilePos[4].X * 32;
                            Target.Y = buildings.TilePos[4].Y * 32 + 32;
                        }

                        // A ready building also arms goupgrade, which the merge check further down
                        // requires.
                        if (buildings.buildingready[i])
                        {
                            goupgrade = true;
                        }
                    }
                }

                // Crystal loop. Within 32 pixels of the point one tile right and one down from
                // slot 4's tile, the worker switches to carts and hides. It gathers until crystal
                // reaches 10, which takes about 667 ticks at 0.015. It then reappears below slot 4
                // and heads for tilemap.FinalTarget with mones = 1.
                if (crystalcath)
                {
                    Vector2 carttm = this.Position - new Vector2(buildings.TilePos[4].X * 32 + 32, buildings.TilePos[4].Y * 32 + 32);
                    if (carttm.Length() <= 32)
                    {
                        carts = true;

                        if (crystal < 10)
                        {
                            hide = true;
                            crystal = crystal + workspeed;
                        }

                        // Runs only on the first tick at 10 while still hidden, and moves the
                        // worker back to the tile below slot 4.
                        if (crystal >= 10 && hide)
                        {
                            hide = false;
                            Position.X = buildings.TilePos[4].X * 32;
                            Position.Y = +buildings.TilePos[4].Y * 32 + 32;
                        }

                        // OldTarget becomes this spot, so after the dump the worker returns to the
                        // pickup point and the loop repeats.
                        if (crystal >= 10)
                        {
                            hide = false;
                            resourcedumping = true;
                            // Seeds airoad with the current position before it takes over the
                            // route to FinalTarget.
                            airoad.PlayerX2 = Position.X;
                            airoad.PlayerY2 = Position.Y;
                            OldTarget = Position;
                            Target = tilemap.FinalTarget;
                            mones = 1;
                        }
                    }
                }

                // Leaving the crystal job restores normal drawing and astar movement.
                if (crystalcath == false)
                {
                    hide = false;
                }
                if (crystalcath == false)
                {
                    carts = false;
                }

                // Work on building that, only while it is alive. The first branch accepts any tile
                // at distance 1 and adds 0.1 build and 0.1 hp per idle tick, facing the building.
                if (that < 500 && buildings.elossa[that])
                {
                    BuildingOffset = TilePosition - buildings.TilePos[that];

                    if (repairing && !buildings.buildingready[that] && idle && BuildingOffset.Length() == 1)
                    {
                        buildings.build[that] += 0.1f;
                        buildings.hp[that] += 0.1f;
                        rakenna = true;

                        if (buildings.TilePos[that].X < TilePosition.X) { moveleft = true; }
                        if (buildings.TilePos[that].X > TilePosition.X) { moveright = true; }
                        if (buildings.TilePos[that].Y < TilePosition.Y) { moveup = true; }
                        if (buildings.TilePos[that].Y > TilePosition.Y) { movedown = true; }
                    }
                    else if (repairing && !buildings.buildingready[that] && idle && buildings.id[that] >= 18 && TilePosition.X + 1 == buildings.TilePos[that].X && TilePosition.Y - 1 == buildings.TilePos[that].Y)
                    {
                        // For buildings with id >= 18, six more work spots are accepted. Each
                        // touches a 2x2 block whose top-left is the building tile. For example, a
                        // unit at building X+2, Y faces left, and one at X, Y+2 faces up.
                        moveright = true;
                        buildings.build[that] += 0.1f;
                        buildings.hp[that] += 0.1f;
                        rakenna = true;
                    }
                    else if (repairing && !buildings.buildingready[that] && idle && buildings.id[that] >= 18 && TilePosition.X == buildings.TilePos[that].X && TilePosition.Y - 2 == buildings.TilePos[that].Y)
                    {
                        moveup = true;
                        buildings.build[that] += 0.1f;
                        buildings.hp[that] += 0.1f;
                        rakenna = true;
                    }
                    else if (repairing && !buildings.buildingready[that] && idle && buildings.id[that] >= 18 && TilePosition.X - 1 == buildings.TilePos[that].X && TilePosition.Y - 2 == buildings.TilePos[that].Y)
                    {
                        moveup = true;
                        buildings.build[that] += 0.1f;
                        buildings.hp[that] += 0.1f;
                        rakenna = true;
                    }
                    else if (repairing && !buildings.buildingready[that] && idle && buildings.id[that] >= 18 && TilePosition.X - 2 == buildings.TilePos[that].X && TilePosition.Y - 1 == buildings.TilePos[that].Y)
                    {
                        moveleft = true;
                        buildings.build[that] += 0.1f;
                        buildings.hp[that] += 0.1f;
                        rakenna = true;
                    }
                    else if (repairing && !buildings.buildingready[that] && idle && buildings.id[that] >= 18 && TilePosition.X - 2 == buildings.TilePos[that].X && TilePosition.Y == buildings.TilePos[that].Y)
                    {
                        moveleft = true;
                        buildings.build[that] += 0.1f;
                        buildings.hp[that] += 0.1f;
                        rakenna = true;
                    }
                    else if (repairing && !buildings.buildingready[that] && idle && buildings.id[that] >= 18 && TilePosition.X - 1 == buildings.TilePos[that].X && TilePosition.Y + 1 == buildings.TilePos[that].Y)
                    {
                        movedown = true;
                        buildings.build[that] += 0.1f;
                        buildings.hp[that] += 0.1f;
                        rakenna = true;
                    }
                    //Buildingien paikkaus
                    else if (repairing && buildings.buildingready[that] && buildings.hp[that] < buildings.maxhp[that] && idle && BuildingOffset.Length() == 1 && buildings.id[that] != 26 && Game1.wood > 0)
                    {
                        // Repairs a finished building from a distance-1 tile, except id 26. Each
                        // tick costs 0.05 shared wood for 0.1 hp, so restoring 10 hp takes 100
                        // ticks and 5 wood. It stops when Game1.wood reaches 0.
                        Game1.wood = Game1.wood - 0.05f;
                        buildings.hp[that] += 0.1f;
                        rakenna = false;

                        if (buildings.TilePos[that].X < TilePosition.X) { moveleft = true; }
                        if (buildings.TilePos[that].X > TilePosition.X) { moveright = true; }
                        if (buildings.TilePos[that].Y < TilePosition.Y) { moveup = true; }
                        if (buildings.TilePos[that].Y > TilePosition.Y) { movedown = true; }
                    }
                    else if (repairing && idle && buildings.buildingready[that] && buildings.hp[that] >= buildings.maxhp[that])
                    {
                        // At full hp the worker drops the repair job and is marked idling.
                        repairing = false;
                        idling = true;
                        rakenna = false;
                    }
                    else
                    {
                        rakenna = false;
                    }

                    // Dust comes from the building tile's centre for ids below 18 and from the
                    // worker for larger buildings.
                    if (rakenna && buildings.elossa[that])
                    {
                        if (buildings.id[that] < 18)
                        {
                            particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(0, 10) * 0.1f, 0.0f, 0.01f, Rand.Next(0, 613) * 0.01f, new Vector2(buildings.TilePos[that].X * 32 + 16, buildings.TilePos[that].Y * 32 + 16), new Color(75, 50, 30, Rand.Next(0, 175)), Color.White, new Vector2(Rand.Next(5, 8), Rand.Next(5, 8)), new Vector2(Rand.Next(2, 4), Rand.Next(2, 4)), 5, 1, false, 0.0f, false);
                        }
                        else
                        {
                            particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(0, 12) * 0.1f, 0.0f, 0.01f, Rand.Next(0, 613) * 0.01f, new Vector2(Position.X + 7, Position.Y + 16), new Color(75, 50, 20, Rand.Next(0, 175)), Color.White, new Vector2(Rand.Next(5, 12), Rand.Next(5, 12)), new Vector2(Rand.Next(2, 4), Rand.Next(2, 4)), 5, 1, false, 0.0f, false);
                        }
                    }
                }
                else
                {
                    // When the building is gone, the repair job ends.
                    repairing = false;
                }

                oldwood = wood;

                // The map is 40x40 tiles. Each neighbour check also guards its own edge, so the
                // overlay index stays in range.
                if (TilePosition.X >= 0 && TilePosition.X <= 39 && TilePosition.Y >= 0 && TilePosition.Y <= 39)
                {
                    // Neighbours are tried in the order up, down, right, left, and the first one
                    // holding a wood node (overlay 1 to 10) wins. The nature scan finds the node
                    // on that tile so its stock falls by the same workspeed the worker gains. If
                    // no node matches, that keeps the index it already held.
                    if (TilePosition.Y - 1 >= 0 && woodcutting && idle && tilemap.overlay[(int)TilePosition.Y - 1, (int)TilePosition.X] > 0
                        && tilemap.overlay[(int)TilePosition.Y - 1, (int)TilePosition.X] < 11 && wood < 10)
                    {
                        wood = wood + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X && nature.Pos[i].Y == TilePosition.Y - 1)
                            {
                                that = i;
                                break;
                            }
                        }
                        moveup = true;
                        nature.wood[that] = nature.wood[that] - workspeed;
                    }
                    else if (TilePosition.Y + 1 <= 39 && woodcutting && idle && tilemap.overlay[(int)TilePosition.Y + 1, (int)TilePosition.X] > 0
                        && tilemap.overlay[(int)TilePosition.Y + 1, (int)TilePosition.X] < 11 && wood < 10)
                    {
                        wood = wood + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X && nature.Pos[i].Y == TilePosition.Y + 1)
                            {
                                that = i;
                                break;
                            }
                        }
                        movedown = true;
                        nature.wood[that] = nature.wood[that] - workspeed;
                    }
                    else if (TilePosition.X + 1 <= 39 && woodcutting && idle && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X + 1] > 0
                        && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X + 1] < 11 && wood < 10)
                    {
                        wood = wood + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X + 1 && nature.Pos[i].Y == TilePosition.Y)
                            {
                                that = i;
                                break;
                            }
                        }
                        moveright = true;
                        nature.wood[that] = nature.wood[that] - workspeed;
                    }
                    else if (TilePosition.X - 1 >= 0 && woodcutting && idle && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X - 1] > 0
                        && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X - 1] < 11 && wood < 10)
                    {
                        wood = wood + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X - 1 && nature.Pos[i].Y == TilePosition.Y)
                            {
                                that = i;
                                break;
                            }
                        }
                        moveleft = true;
                        nature.wood[that] = nature.wood[that] - workspeed;
                    }
                }

                // Idling flags a gathering job that made no progress while idle and below a full
                // load. It triggers the nearest-node search further down when the unit stands on
                // its Target.
                if (woodcutting && idle && oldwood == wood && wood < 10)
                {
                    idling = true;
                }
                else if (foodcath && idle && oldfood == food && food < 10)
                {
                    idling = true;
                }
                else if (mining && idle && oldrock == rock && rock < 10)
                {
                    idling = true;
                }
                else
                {
                    idling = false;
                }

                //ResourceDump
                if (woodcutting && wood >= 10 && !resourcedumping ||
                    foodcath && food >= 10 && !resourcedumping ||
                    mining && rock >= 10 && !resourcedumping)
                {
                    // A full load (10) starts a dump. Operator precedence groups each job with its
                    // own amount. The scan checks 200 slots for alive, ready buildings with id 18
                    // or 14 and takes the nearest in tile distance, starting from 9000. For
                    // example, from tile (10,10), a depot at (12,10) (distance 2) beats one at
                    // (10,15). If none is found, Target and mones are unchanged.
                    OldTarget = Target;
                    resourcedumping = true;
                    resdumptime = time + 5;
                    float i2 = 9000;
                    for (int i = 0; i < 200; i++)
                    {
                        if (buildings.id[i] == 18 && buildings.elossa[i] && buildings.buildingready[i] || buildings.id[i] == 14 && buildings.elossa[i] && buildings.buildingready[i])
                        {
                            Vector2 ply = TilePosition - buildings.TilePos[i];
                            if (ply.Length() < i2)
                            {
                                Target.X = buildings.TilePos[i].X * 32;
                                Target.Y = buildings.TilePos[i].Y * 32;
                                i2 = ply.Length();
                                mones = i;
                            }
                        }
                    }
                }

                // Food mirrors wood, using overlay values 11 to 15 and nature.food.
                oldfood = food;

                if (TilePosition.X >= 0 && TilePosition.X <= 39 && TilePosition.Y >= 0 && TilePosition.Y <= 39)
                {
                    if (TilePosition.Y - 1 >= 0 && foodcath && idle && tilemap.overlay[(int)TilePosition.Y - 1, (int)TilePosition.X] > 10
                        && tilemap.overlay[(int)TilePosition.Y - 1, (int)TilePosition.X] < 16 && food < 10)
                    {
                        food = food + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X && nature.Pos[i].Y == TilePosition.Y - 1)
                            {
                                that = i;
                                break;
                            }
                        }
                        moveup = true;
                        nature.food[that] = nature.food[that] - workspeed;
                    }
                    else if (TilePosition.Y + 1 <= 39 && foodcath && idle && tilemap.overlay[(int)TilePosition.Y + 1, (int)TilePosition.X] > 10
                        && tilemap.overlay[(int)TilePosition.Y + 1, (int)TilePosition.X] < 16 && food < 10)
                    {
                        food = food + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X && nature.Pos[i].Y == TilePosition.Y + 1)
                            {
                                that = i;
                                break;
                            }
                        }
                        movedown = true;
                        nature.food[that] = nature.food[that] - workspeed;
                    }
                    else if (TilePosition.X + 1 <= 39 && foodcath && idle && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X + 1] > 10
                        && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X + 1] < 16 && food < 10)
                    {
                        food = food + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X + 1 && nature.Pos[i].Y == TilePosition.Y)
                            {
                                that = i;
                                break;
                            }
                        }
                        moveright = true;
                        nature.food[that] = nature.food[that] - workspeed;
                    }
                    else if (TilePosition.X - 1 >= 0 && foodcath && idle && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X - 1] > 10
                        && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X - 1] < 16 && food < 10)
                    {
                        food = food + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X - 1 && nature.Pos[i].Y == TilePosition.Y)
                            {
                                that = i;
                                break;
                            }
                        }
                        moveleft = true;
                        nature.food[that] = nature.food[that] - workspeed;
                    }
                }

                // Rock mirrors wood, using overlay values 16 to 20 and nature.rock.
                oldrock = rock;

                if (TilePosition.X >= 0 && TilePosition.X <= 39 && TilePosition.Y >= 0 && TilePosition.Y <= 39)
                {
                    if (TilePosition.Y - 1 >= 0 && mining && idle && tilemap.overlay[(int)TilePosition.Y - 1, (int)TilePosition.X] > 15
                        && tilemap.overlay[(int)TilePosition.Y - 1, (int)TilePosition.X] < 21 && rock < 10)
                    {
                        rock = rock + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X && nature.Pos[i].Y == TilePosition.Y - 1)
                            {
                                that = i;
                                break;
                            }
                        }
                        moveup = true;
                        nature.rock[that] = nature.rock[that] - workspeed;
                    }
                    else if (TilePosition.Y + 1 <= 39 && mining && idle && tilemap.overlay[(int)TilePosition.Y + 1, (int)TilePosition.X] > 15
                        && tilemap.overlay[(int)TilePosition.Y + 1, (int)TilePosition.X] < 21 && rock < 10)
                    {
                        rock = rock + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X && nature.Pos[i].Y == TilePosition.Y + 1)
                            {
                                that = i;
                                break;
                            }
                        }
                        movedown = true;
                        nature.rock[that] = nature.rock[that] - workspeed;
                    }
                    else if (TilePosition.X + 1 <= 39 && mining && idle && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X + 1] > 15
                        && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X + 1] < 21 && rock < 10)
                    {
                        rock = rock + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X + 1 && nature.Pos[i].Y == TilePosition.Y)
                            {
                                that = i;
                                break;
                            }
                        }
                        moveright = true;
                        nature.rock[that] = nature.rock[that] - workspeed;
                    }
                    else if (TilePosition.X - 1 >= 0 && mining && idle && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X - 1] > 15
                        && tilemap.overlay[(int)TilePosition.Y, (int)TilePosition.X - 1] < 21 && rock < 10)
                    {
                        rock = rock + workspeed;
                        for (int i = 0; i < Game1.NatureLkm; i++)
                        {
                            if (nature.Pos[i].X == TilePosition.X - 1 && nature.Pos[i].Y == TilePosition.Y)
                            {
                                that = i;
                                break;
                            }
                        }
                        moveleft = true;
                        nature.rock[that] = nature.rock[that] - workspeed;
                    }
                }


                // Delivery requires standing exactly on Target, next to depot mones (distance 1),
                // with the depot alive and ready. Then every carried resource is added to the
                // shared Game1 totals and zeroed.
                if (resourcedumping)
                {
                    Vector2 buildpos = TilePosition - buildings.TilePos[mones];
                    if (Position == Target && buildings.elossa[mones] && buildpos.Length() == 1 && buildings.buildingready[mones])
                    {
                        Target = OldTarget;

                        // While walking to the depot, the building scan above has cleared the
                        // gather flag and set repairing, because Target lies on the player's own
                        // building. lastjob therefore remembers the job and requests a fresh node
                        // search.
                        if (!woodcutting && !crystalcath && wood >= 10 && lastjob == 1)
                        {
                            newtree = true;
                        }
                        else if (!mining && !crystalcath && rock >= 10 && lastjob == 3)
                        {
                            newrock = true;
                        }
                        else if (!foodcath && !crystalcath && food >= 10 && lastjob == 2)
                        {
                            newbush = true;
                        }

                        Game1.wood = Game1.wood + wood;
                        wood = wood - wood;
                        Game1.food = Game1.food + food;
                        food = food - food;
                        Game1.rock = Game1.rock + rock;
                        rock = rock - rock;
                        Game1.crystal = Game1.crystal + crystal;
                        crystal = 0;
                        resourcedumping = false;
                    }

                    // Gives up the dump once the time limit has passed and the unit is idle,
                    // except on the crystal job.
                    if (time > resdumptime && idle && !crystalcath)
                    {
                        resourcedumping = false;
                    }
                }


                // Reads as newtree || (idling && woodcutting && Position == Target). The search
                // picks the alive wood node (id 1 to 10) nearest in pixels, measured to the node
                // tile's top-left and capped at 8000. For example, nodes 64 and 96 pixels away
                // yield the 64-pixel one.
                if (newtree == true || idling == true && woodcutting && Position == Target)
                {
                    newtree = false;

                    float wooddist = 8000;
                    for (int i = 0; i < Game1.NatureLkm; i++)
                    {
                        if (nature.id[i] > 0 && nature.id[i] <= 10 && nature.elossa[i])
                        {
                            WoodNear = new Vector2(nature.Pos[i].X * 32, nature.Pos[i].Y * 32) - Position;
                            if (WoodNear.Length() < wooddist)
                            {
                                wooddist = WoodNear.Length();
                                Target = new Vector2(nature.Pos[i].X * 32, nature.Pos[i].Y * 32);
                            }
                        }
                    }
                }


                // The same nearest-node search, for food nodes with id 11 to 15.
                if (newbush == true || idling == true && foodcath && Position == Target)
                {
                    newbush = false;
                    float fooddist = 8000;
                    for (int i = 0; i < Game1.NatureLkm; i++)
                    {
                        if (nature.id[i] > 10 && nature.id[i] <= 15 && nature.elossa[i])
                        {
                            FoodNear = new Vector2(nature.Pos[i].X * 32, nature.Pos[i].Y * 32) - Position;
                            if (FoodNear.Length() < fooddist)
                            {
                                fooddist = FoodNear.Length();
                                Target = new Vector2(nature.Pos[i].X * 32, nature.Pos[i].Y * 32);
                            }
                        }
                    }
                }


                // The same nearest-node search, for rock nodes with id 16 to 20.
                if (newrock == true || idling == true && mining && Position == Target)
                {
                    newrock = false;
                    float rockdist = 8000;
                    for (int i = 0; i < Game1.NatureLkm; i++)
                    {
                        if (nature.id[i] > 15 && nature.id[i] <= 20 && nature.elossa[i])
                        {
                            RockNear = new Vector2(nature.Pos[i].X * 32, nature.Pos[i].Y * 32) - Position;
                            if (RockNear.Length() < rockdist)
                            {
                                rockdist = RockNear.Length();
                                Target = new Vector2(nature.Pos[i].X * 32, nature.Pos[i].Y * 32);
                            }
                        }
                    }
                }

                // On the right-click frame, a target over the player's own alive building with id
                // below 9 that still has worker room sets that to it, as the merge candidate.
                Rectangle VBTarget22 = new Rectangle((int)this.Target.X, (int)this.Target.Y, 1, 1);
                for (int i = 0; i < 500; i++)
                {
                    if (buildings.Rect[i].Intersects(VBTarget22) && buildings.color[i] == Game1.color && input.RightMousePressed() && buildings.elossa[i])
                    {
                        if (buildings.id[i] < 9 && buildings.VillagerCount[i] < buildings.MaxVillager[i])
                        {
                            that = i;
                        }
                    }
                }

                // Merge. An idle worker next to a ready building below level 3, with goupgrade
                // armed and room left, increments VillagerCount and FoodCount. It then sets hp to
                // 0, so the next Update ends it with upped suppressing the death effects.
                if (that < 500)
                {
                    //upgraade
                    Vector2 offset = TilePosition - buildings.TilePos[that];
                    if (buildings.buildingready[that] && idle && offset.Length() == 1 && elossa && buildings.level[that] < 3 && goupgrade && buildings.elossa[that])
                    {
                        if (buildings.VillagerCount[that] < buildings.MaxVillager[that])
                        {
                            upped = true;
                            buildings.VillagerCount[that]++;
                            buildings.FoodCount[that]++;
                            this.elossa = false;
                            this.hp = 0;
                        }
                    }
                }
            }
            // Warriors merge in the same way but need no goupgrade. Walking next to a qualifying
            // building is enough.
            if (id == 2)
            {
                Rectangle VBTarget23 = new Rectangle((int)this.Target.X, (int)this.Target.Y, 1, 1);
                for (int i = 0; i < 500; i++)
                {
                    if (buildings.Rect[i].Intersects(VBTarget23) && buildings.color[i] == Game1.color && !input.RightMousePressed())
                    {
                        if (buildings.id[i] < 9 && buildings.WarriorCount[i] < buildings.MaxWarrior[i])
                        {
                            that = i;
                        }
                    }
                }

                //Upgrade
                Vector2 offset = TilePosition - buildings.TilePos[that];
                if (buildings.buildingready[that] && idle && offset.Length() == 1 && elossa && buildings.level[that] < 3 && buildings.elossa[that])
                {
                    if (buildings.WarriorCount[that] < buildings.MaxWarrior[that])
                    {
                        upped = true;
                        buildings.WarriorCount[that]++;
                        // With PopRes a warrior adds 1 to FoodCount, otherwise 2.
                        if (buildings.PopRes)
                        {
                            buildings.FoodCount[that]++;
                        }
                        else
                        {
                            buildings.FoodCount[that] = buildings.FoodCount[that] + 2;
                        }

                        this.elossa = false;
                        this.hp = 0;
                    }
                }
            }
            // Mages merge like warriors, adding 1 to MageCount and 1 to FoodCount.
            if (id == 3)
            {
                Rectangle bTarget = new Rectangle((int)this.Target.X, (int)this.Target.Y, 1, 1);
                for (int i = 0; i < 500; i++)
                {
                    if (buildings.Rect[i].Intersects(bTarget) && buildings.color[i] == Game1.color && !input.RightMousePressed())
                    {
                        if (buildings.id[i] < 9 && buildings.MageCount[i] < buildings.MaxMage[i])
                        {
                            that = i;
                        }
                    }
                }

                //upgraade
                Vector2 offset = TilePosition - buildings.TilePos[that];
                if (buildings.buildingready[that] && idle && offset.Length() == 1 && elossa && buildings.level[that] < 3 && buildings.elossa[that])
                {
                    if (buildings.MageCount[that] < buildings.MaxMage[that])
                    {
                        upped = true;
                        buildings.MageCount[that]++;
                        buildings.FoodCount[that]++;
                        this.elossa = false;
                        this.hp = 0;
                    }
                }
            }

            // Heroes. Standing idle turns on auto-attack.
            if (id > 3)
            {
                if (idle)
                {
                    autoattack = true;
                }

                // Scans 100 monsters. Every non-matching iteration of a right-click sets a plain
                // move order, but an alive monster under the cursor overrides it, becomes the
                // target and ends the loop.
                for (int i = 0; i < 100; i++)
                {
                    if (input.RightMousePressed() && input.MouseRect.Intersects(monster[i].Rect) && selected && monster[i].elossa)
                    {
                        Target = monster[i].Position;
                        targetid = i;
                        autoattack = true;
                        havetarget = true;
                        break;
                    }
                    if (input.RightMousePressed() && selected)
                    {
                        autoattack = false;
                        havetarget = false;
                        Target = input.MouseWorldPosition;
                    }
                }
                // Distances are measured between sprite centres (offset 12, 16). Within range the
                // hero stops and starts a shot when time passes time2. Beyond range it chases the
                // monster's position.
                if (autoattack && elossa)
                {
                    Vector2 center = new Vector2(Position.X + 12, Position.Y + 16);
                    Vector2 targetCenter = new Vector2(monster[targetid].Position.X + 12, monster[targetid].Position.Y + 16);
                    Vector2 distance = center - targetCenter;
                    if (distance.Length() <= range && monster[targetid].elossa && havetarget)
                    {
                        Target = monster[targetid].Position;
                        move = false;
                        if (time > time2)
                        {

                            // Sets both time2 and time to time + attackspeed. For example, at time
                            // 10.0 with attackspeed 1.5, the next shot needs a later gameTime
                            // above 11.5.
                            time2 = time = time + attackspeed;
                            shootanimation = true;
                        }
                    }
                    else if (distance.Length() > range && monster[targetid].elossa && havetarget)
                    {
                        move = true;
                        Target = monster[targetid].Position;
                    }
                    else
                    {
                        move = true;
                    }
                }
                // heroframe advances once every 4 ticks, so the shot is launched after 16 ticks,
                // when heroframe passes 3. It is then reset to 0 before drawing.
                if (shootanimation)
                {
                    move = false;
                    heroframe2 = heroframe2 + 1;
                    if (heroframe2 > 3)
                    {
                        heroframe = heroframe + 1;
                        heroframe2 = 0;
                    }
                    if (heroframe > 3)
                    {
                        shootanimation = false;
                        if (id == 4)
                        {
                            // Each hero id launches a different first MakeKuti argument. Id 6
                            // launches two from different offsets at the monster's position.
                            kudit[Game1.KutiLkm].MakeKuti(5, targetid, damage, armorpen, 5f, new Vector2(Position.X + 10, Position.Y + 16), new Vector2(monster[targetid].Position.X + 32, monster[targetid].Position.Y), 1, 1, 0, 1);
                        }
                        if (id == 5)
                        {
                            kudit[Game1.KutiLkm].MakeKuti(1, targetid, damage, armorpen, 5f, new Vector2(Position.X + 10, Position.Y + 16), new Vector2(monster[targetid].Position.X + 32, monster[targetid].Position.Y), 1, 1, 0, 1);
                        }
                        if (id == 6)
                        {
                            kudit[Game1.KutiLkm].MakeKuti(4, targetid, damage, armorpen, 5f, new Vector2(Position.X + 16, Position.Y + 20), monster[targetid].Position, 1, 1, 0, 1);
                            kudit[Game1.KutiLkm].MakeKuti(4, targetid, damage, armorpen, 5f, new Vector2(Position.X + 5, Position.Y + 7), monster[targetid].Position, 1, 1, 0, 1);
                        }
                        heroframe = 0;
                        move = true;
                    }

                }
                // Picks a new target when the current one is dead or none is locked. It takes the
                // first alive monster within 100 pixels, not the nearest, so the hero may still
                // need to walk into its 75-pixel range.
                if (!monster[targetid].elossa && autoattack || !havetarget && autoattack)
                {
                    havetarget = false;
                    for (int i = 0; i < 100; i++)
                    {
                        Vector2 center = new Vector2(Position.X + 12, Position.Y + 16);
                        Vector2 targetCenter = new Vector2(monster[i].Position.X + 20, monster[i].Position.Y + 18);
                        Vector2 distance = center - targetCenter;
                        if (distance.Length() <= 100 && monster[i].elossa)
                        {
                            Target = monster[i].Position;
                            targetid = i;
                            move = false;
                            havetarget = true;
                            break;
                        }
                    }
                }
            }

            // Delete kills the selected unit by zeroing hp, and the alive check handles the rest
            // on the next frame.
            if (input.JustPressed(Keys.Delete) && selected)
            {
                hp = 0;
            }

            if (input.JustPressed(Keys.S) && selected)
            {
                goupgrade = false;
                repairing = false;
                foodcath = false;
                woodcutting = false;
                mining = false;
                // Setting Target to Position leaves the path step nothing to do.
                Target = Position;
            }

            // B opens the build menu, only for selected workers of the player's colour.
            if ((selected == true) && (id == 1) && (input.JustPressed(Keys.B)) && (Game1.color == color))
            {
                buildings.buildmenu = true;
                if (Game1.soundeffects)
                {
                    Game1.click.Play(Game1.volume_s, 0.0f, 0.0f);
                }
            }
        }

        /// <summary>
        /// Turns this object into a new unit of the player's colour. It must get the astar instance
        /// the unit moves with. Setting reset and seeding PlayerX2 and PlayerY2 makes the first
        /// copy-back from astar start at Position2.
        /// </summary>
        public void MakeVillager(int id2, Vector2 Position2, Vector2 Target2, bool move2, Astar astar)
        {
            elossa = true;
            dead = false;
            color = Game1.color;
            id = id2;
            // Arms the one-time death effects and clears upped, so a new unit does not inherit a
            // previous merge.
            once2 = true;
            upped = false;
            Position = Position2;
            Target = Target2;
            // Float division here, but Update recomputes the truncated tile on its first call.
            TilePosition.X = Position2.X / 32;
            TilePosition.Y = Position2.Y / 32;
            move = move2;
            speed = 1.0f;
            drawgrave = false;
            selected = false;
            lastjob = 0;

            // The initial facing is down, so Draw uses row 2 until the path step sets another
            // flag.
            movedown = true;
            astar.reset = true;
            astar.PlayerX2 = this.Position.X;
            astar.PlayerY2 = this.Position.Y;

            // A warrior's maxhp rises by 25 from its current value. For example, 100 becomes 125
            // and hp is set to match.
            if (id != 2)
                hp = maxhp;
            else
                hp = maxhp = maxhp + 25;

            // Ids 1 to 3 only get a name. Ids 4 to 6 also overwrite damage, armorpen, attackspeed,
            // maxhp, hp and armor.
            if (id == 1) { this.name = "Villager"; }
            else if (id == 2) { name = "Warrior"; }
            else if (id == 3) { name = "Mage"; }
            else if (id == 4) {
                name = "Gimar";
                damage = 20f;
                armorpen = 75f;
                attackspeed = 1.5f;
                maxhp = 175;
                hp = maxhp;
                armor = 10; }
            else if (id == 5) {
                name = "Mary";
                damage = 8f;
                armorpen = 0f;
                attackspeed = 0.9f;
                maxhp = 125;
                hp = maxhp;
                armor = 5; }
            else if (id == 6) {
                name = "Rose";
                damage = 9f;
                armorpen = 15f;
                attackspeed = 1.0f;
                maxhp = 145;
                hp = maxhp;
                armor = 7; }

            // Advances the shared counter and wraps it from 96 back to 1, so after any call it
            // stays within 1 to 95.
            Game1.VillagerLkm++;
            if (Game1.VillagerLkm > 95)
                Game1.VillagerLkm = 1;
        }

        /// <summary>
        /// Identical to MakeVillager except that the colour is supplied. A unit whose colour
        /// differs from Game1.color ignores the player's move and build-menu orders.
        /// </summary>
        public void MakeVillager_Color(int id2, Vector2 Position2, Vector2 Target2, bool move2, Astar astar, Color color)
        {
            elossa = true;
            dead = false;
            this.color = color;
            id = id2;
            once2 = true;
            upped = false;
            Position = Position2;
            Target = Target2;
            TilePosition.X = Position2.X / 32;
            TilePosition.Y = Position2.Y / 32;
            move = move2;
            speed = 1.0f;
            drawgrave = false;
            selected = false;
            lastjob = 0;

            movedown = true;
            astar.reset = true;
            astar.PlayerX2 = this.Position.X;
            astar.PlayerY2 = this.Position.Y;

            if (id != 2)
                hp = maxhp;
            else
                hp = maxhp = maxhp + 25;

            if (id == 1) { this.name = "Villager"; }
            else if (id == 2) { name = "Warrior"; }
            else if (id == 3) { name = "Mage"; }
            else if (id == 4) {
                name = "Gimar";
                damage = 20f;
                armorpen = 75f;
                attackspeed = 1.5f;
                maxhp = 175;
                hp = maxhp;
                armor = 10;
            }
            else if (id == 5)
            {
                name = "Mary";
                damage = 8f;
                armorpen = 0f;
                attackspeed = 0.9f;
                maxhp = 125;
                hp = maxhp;
                armor = 5;
            }
            else if (id == 6)
            {
                name = "Rose";
                damage = 9f;
                armorpen = 15f;
                attackspeed = 1.0f;
                maxhp = 145;
                hp = maxhp;
                armor = 7;
            }

            Game1.VillagerLkm++;
            if (Game1.VillagerLkm > 95)
                Game1.VillagerLkm = 1;
        }

        /// <summary>
        /// Also advances the walk animation, so its speed depends on how often Draw runs.
        /// framecount grows only while moving, and every 13 counts frames steps through 0 to 3.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, SpriteFont Arial, Texture2D VillagerTex, Texture2D VillagerCartsTex, Texture2D MageTex, Texture2D WarriorTex, Texture2D Mary, Texture2D rose, Texture2D Dwarf, Texture2D grave, Texture2D flag)
        {
            if (elossa)
            {
                if (framecount > 12)
                {
                    frames++;
                    framecount = 0;
                }

                if (idle == false && move == true)
                {
                    framecount++;
                }

                if (frames > 3)
                {
                    frames = 0;
                }

                // The first set facing flag wins, in the order up, right, down, left. With none
                // set, the previous direction is kept.
                if (moveup)
                {
                    direction = 0;
                }
                else if (moveright)
                {
                    direction = 1;
                }
                else if (movedown)
                {
                    direction = 2;
                }
                else if (moveleft)
                {
                    direction = 3;
                }

                // Debug text showing that and the building offset length.
                if (Game1.proghelp)
                {
                    spriteBatch.DrawString(Arial, "T:" + that + "A:" + BuildingOffset.Length(), new Vector2(Position.X, Position.Y - 30), Color.White);
                }

                if (id == 1)
                {
                    if (!carts)
                    {
                        // The sheet holds 24x32 cells, with the column from frames and the row
                        // from direction. The tinted team layer starts at x 96. For example,
                        // frames 2 and direction 1 give source (48, 32) and tint (144, 32).
                        spriteBatch.Draw(VillagerTex, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, 32 * direction, 24, 32), Color.White);
                        spriteBatch.Draw(VillagerTex, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(96 + 24 * frames, 32 * direction, 24, 32), this.color);
                    }

                    // In cart mode the cart sprite replaces the worker, and nothing is drawn while
                    // hide is set.
                    if (carts && !hide)
                        spriteBatch.Draw(VillagerCartsTex, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, 32 * direction, 24, 32), Color.White);

                }
                if (id == 2)
                {
                    spriteBatch.Draw(WarriorTex, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, 32 * direction, 24, 32), Color.White);
                    spriteBatch.Draw(WarriorTex, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(96 + 24 * frames, 32 * direction, 24, 32), this.color);
                }
                if (id == 3)
                {
                    spriteBatch.Draw(MageTex, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, 32 * direction, 24, 32), Color.White);
                    spriteBatch.Draw(MageTex, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(96 + 24 * frames, 32 * direction, 24, 32), this.color);
                }
                if (id == 4)
                {
                    // While shooting, heroes draw attack columns starting at x 96, indexed by
                    // heroframe.
                    if (!shootanimation)
                        spriteBatch.Draw(Dwarf, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, 32 * direction, 24, 32), Color.White);
                    else
                        spriteBatch.Draw(Dwarf, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(96 + 24 * (int)heroframe, 32 * direction, 24, 32), Color.White);
                }
                if (id == 5)
                {
                    if (!shootanimation)
                        spriteBatch.Draw(Mary, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, 32 * direction, 24, 32), Color.White);
                    else
                        spriteBatch.Draw(Mary, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(96 + 24 * (int)heroframe, 32 * direction, 24, 32), Color.White);
                }
                if (id == 6)
                {
                    if (!shootanimation)
                        spriteBatch.Draw(rose, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(24 * frames, 32 * direction, 24, 32), Color.White);
                    else
                        spriteBatch.Draw(rose, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), new Rectangle(96 + 24 * (int)heroframe, 32 * direction, 24, 32), Color.White);
                }
            }
            // Drawn regardless of elossa, so a dead hero leaves a grave at its last position.
            if (drawgrave)
            {
                spriteBatch.Draw(grave, Position, Color.White);
            }
        }

        public void DrawBar(SpriteBatch spriteBatch, Texture2D icon, Texture2D hpbar, Texture2D select, SpriteFont Arial)
        {
            if (elossa)
            {
                if (!hide)
                {
                    // A red full-width bar is drawn first and the green part over it. For example,
                    // a 32-pixel bar with hp 60 and maxhp 145 gives 32*60/145 = 13 pixels.
                    spriteBatch.Draw(hpbar, new Rectangle((int)Position.X, (int)Position.Y - hpbar.Height, hpbar.Width, hpbar.Height), Color.Red);
                    spriteBatch.Draw(hpbar, new Rectangle((int)Position.X, (int)Position.Y - hpbar.Height, hpbar.Width * hp / maxhp, hpbar.Height), Color.Green);
                }

                // The checks run in priority order, so a worker holding a job flag shows that
                // job's icon even while idle. iconframe selects a 16-pixel column in the icon
                // texture.
                if (this.foodcath)
                {
                    iconframe = 0;
                    idle2 = false;
                }
                else if (this.woodcutting)
                {
                    iconframe = 1;
                    idle2 = false;
                }
                else if (this.mining)
                {
                    iconframe = 2;
                    idle2 = false;
                }
                else if (this.repairing)
                {
                    iconframe = 3;
                    idle2 = false;
                }
                else if (this.crystalcath && !hide)
                {
                    iconframe = 4;
                    idle2 = false;
                }
                else if (hide)
                {
                    iconframe = -1;
                    idle2 = false;
                }
                else if (this.idle)
                {
                    iconframe = 5;
                    idle2 = true;
                }
                else
                {
                    iconframe = -1;
                    idle2 = false;
                }


                spriteBatch.Draw(icon, new Rectangle((int)Position.X - 16, (int)Position.Y, 16, 16), new Rectangle(16 * this.iconframe, 0, 16, 16), Color.White);

                // Carried amounts are shown truncated. For example, 9.99 shows as 9.
                if (woodcutting)
                    spriteBatch.DrawString(Arial, "" + (int)wood, new Vector2(Position.X - 16, Position.Y + 16), Color.White);
                if (foodcath)
                    spriteBatch.DrawString(Arial, "" + (int)food, new Vector2(Position.X - 16, Position.Y + 16), Color.White);
                if (mining)
                    spriteBatch.DrawString(Arial, "" + (int)rock, new Vector2(Position.X - 16, Position.Y + 16), Color.White);
                if (crystalcath && !hide)
                    spriteBatch.DrawString(Arial, "" + (int)crystal, new Vector2(Position.X - 16, Position.Y + 16), Color.White);

                if ((selected) && (!hide))
                {
                    spriteBatch.Draw(select, new Rectangle((int)Position.X, (int)Position.Y, 24, 32), Color.White);
                }
            }
        }

        /// <summary>
        /// Besides drawing, the buttons here set orders on click. VillagersOnSelection serves both
        /// as the test for the large single-unit portrait (value 1) and as this unit's slot in the
        /// selection strip.
        /// </summary>
        public void DrawInfo(SpriteBatch spriteBatch, Texture2D VillageTex, Texture2D MageTex, Texture2D WarriorTex, Texture2D Mary, Texture2D rose, Texture2D Dwarf, Texture2D minimarks, Texture2D hpbar, SpriteFont Font, SpriteFont Font2, int VillagersOnSelection, Input input, Buildings buildings)
        {

            if (VillagersOnSelection == 1)
            {
                if (id == 1)
                {
                    // The portrait always uses row 64, the down-facing row, with the current walk
                    // column.
                    spriteBatch.Draw(VillageTex, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64, 24, 32), Color.White);
                    spriteBatch.Draw(VillageTex, new Rectangle(345, 685, 24, 32), new Rectangle(96 + 24 * frames, 64, 24, 32), this.color);
                }
                if (id == 2)
                {
                    spriteBatch.Draw(WarriorTex, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64, 24, 32), Color.White);
                    spriteBatch.Draw(WarriorTex, new Rectangle(345, 685, 24, 32), new Rectangle(96 + 24 * frames, 64, 24, 32), this.color);
                }
                if (id == 3)
                {
                    spriteBatch.Draw(MageTex, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64, 24, 32), Color.White);
                    spriteBatch.Draw(MageTex, new Rectangle(345, 685, 24, 32), new Rectangle(96 + 24 * frames, 64, 24, 32), this.color);
                }
                if (id == 4)
                {
                    spriteBatch.Draw(Dwarf, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64, 24, 32), Color.White);
                }
                if (id == 5)
                {
                    spriteBatch.Draw(Mary, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64, 24, 32), Color.White);
                }
                if (id == 6)
                {
                    spriteBatch.Draw(rose, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64, 24, 32), Color.White);
                }

                spriteBatch.Draw(hpbar, new Rectangle(327, 740, 64, 20), Color.Red);
                spriteBatch.Draw(hpbar, new Rectangle(327, 740, 64 * hp / maxhp, 20), Color.Green);

                spriteBatch.DrawString(Font, "" + hp + "/" + maxhp, new Vector2(332, 741), Color.White);
                spriteBatch.DrawString(Font, "" + name, new Vector2(425, 673), Color.White);

                if (id == 4 || id == 5 || id == 6)
                {
                    spriteBatch.DrawString(Font, "Kills:" + Game1.herokills, new Vector2(334, 722), Color.White);
                }
            }

            // Three 32x32 buttons 38 pixels apart, at x 690, 728 and 766. They draw full white on
            // hover and light gray otherwise.
            Rectangle buildmenu = new Rectangle(690, 675, 32, 32);
            Rectangle stop = new Rectangle(690 + 38, 675, 32, 32);
            Rectangle kill = new Rectangle(690 + 76, 675, 32, 32);
            if (input.MouseRectScreen.Intersects(buildmenu))
            {
                spriteBatch.Draw(minimarks, buildmenu, new Rectangle(0, 0, 32, 32), Color.White);
                spriteBatch.DrawString(Font, "Buildmenu (B)", new Vector2(690, 650), Color.Black);
                // Only workers open the build menu from here.
                if (input.LeftMouseDown() && id == 1)
                {
                    buildings.buildmenu = true;
                    if (Game1.soundeffects)
                    {
                        Game1.click.Play(Game1.volume_s, 0f, 0f);
                    }
                }
            }
            else
            {
                spriteBatch.Draw(minimarks, buildmenu, new Rectangle(0, 0, 32, 32), Color.LightGray);
            }

            if (input.MouseRectScreen.Intersects(stop))
            {
                spriteBatch.Draw(minimarks, stop, new Rectangle(32, 0, 32, 32), Color.White);
                spriteBatch.DrawString(Font, "Stop (S)", new Vector2(690, 650), Color.Black);
                // The again check ignores a left press held over from closing the build menu,
                // whose button sits in the same rectangle.
                if (input.LeftMouseDown() && time > again)
                {
                    Target = Position;
                    goupgrade = false;
                    repairing = false;
                    foodcath = false;
                    woodcutting = false;
                    mining = false;
                }
            }
            else
            {
                spriteBatch.Draw(minimarks, stop, new Rectangle(32, 0, 32, 32), Color.LightGray);
            }

            if (input.MouseRectScreen.Intersects(kill))
            {
                spriteBatch.Draw(minimarks, kill, new Rectangle(96, 0, 32, 32), Color.White);
                spriteBatch.DrawString(Font, "Kill (Delete)", new Vector2(690, 650), Color.Black);
                if (input.LeftMouseDown())
                {
                    hp = 0;
                }
            }
            else
            {
                spriteBatch.Draw(minimarks, kill, new Rectangle(96, 0, 32, 32), Color.LightGray);
            }

            // Values up to 10 fill the first strip row at x 405 + n*24. Values 11 to 20 fill a
            // second row at 165 + n*24, so value 11 lands at 429, under slot 1 of the first row.
            // Values above 20 draw nothing.
            if (VillagersOnSelection <= 10)
            {
                if (id == 1)
                {
                    spriteBatch.Draw(VillageTex, new Rectangle(405 + VillagersOnSelection * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                    spriteBatch.Draw(VillageTex, new Rectangle(405 + VillagersOnSelection * 24, 695, 24, 32), new Rectangle(120, 64, 24, 32), this.color);
                }
                if (id == 2)
                {
                    spriteBatch.Draw(WarriorTex, new Rectangle(405 + VillagersOnSelection * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                    spriteBatch.Draw(WarriorTex, new Rectangle(405 + VillagersOnSelection * 24, 695, 24, 32), new Rectangle(120, 64, 24, 32), this.color);
                }
                if (id == 3)
                {
                    spriteBatch.Draw(MageTex, new Rectangle(405 + VillagersOnSelection * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                    spriteBatch.Draw(MageTex, new Rectangle(405 + VillagersOnSelection * 24, 695, 24, 32), new Rectangle(120, 64, 24, 32), this.color);
                }
                if (id == 4)
                {
                    spriteBatch.Draw(Dwarf, new Rectangle(405 + VillagersOnSelection * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                }
                if (id == 5)
                {
                    spriteBatch.Draw(Mary, new Rectangle(405 + VillagersOnSelection * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                }
                if (id == 6)
                {
                    spriteBatch.Draw(rose, new Rectangle(405 + VillagersOnSelection * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                }
                spriteBatch.Draw(hpbar, new Rectangle(405 + VillagersOnSelection * 24, 690, 24, 5), Color.Red);
                spriteBatch.Draw(hpbar, new Rectangle(405 + VillagersOnSelection * 24, 690, 24 * hp / maxhp, 5), Color.Green);

                // Slot numbers are printed only under the first five entries.
                if (VillagersOnSelection <= 5)
                    spriteBatch.DrawString(Font2, "" + VillagersOnSelection, new Vector2(420 + VillagersOnSelection * 24, 725), Color.White);
            }

            else if (VillagersOnSelection > 10 && VillagersOnSelection <= 20)
            {

                if (id == 1)
                {
                    spriteBatch.Draw(VillageTex, new Rectangle(165 + VillagersOnSelection * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                    spriteBatch.Draw(VillageTex, new Rectangle(165 + VillagersOnSelection * 24, 727, 24, 32), new Rectangle(120, 64, 24, 32), this.color);
                }
                if (id == 2)
                {
                    spriteBatch.Draw(WarriorTex, new Rectangle(165 + VillagersOnSelection * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                    spriteBatch.Draw(WarriorTex, new Rectangle(165 + VillagersOnSelection * 24, 727, 24, 32), new Rectangle(120, 64, 24, 32), this.color);
                }
                if (id == 3)
                {
                    spriteBatch.Draw(MageTex, new Rectangle(165 + VillagersOnSelection * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                    spriteBatch.Draw(MageTex, new Rectangle(165 + VillagersOnSelection * 24, 727, 24, 32), new Rectangle(120, 64, 24, 32), this.color);
                }
                if (id == 4)
                {
                    spriteBatch.Draw(Dwarf, new Rectangle(165 + VillagersOnSelection * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                }
                if (id == 5)
                {
                    spriteBatch.Draw(Mary, new Rectangle(165 + VillagersOnSelection * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                }
                if (id == 6)
                {
                    spriteBatch.Draw(rose, new Rectangle(165 + VillagersOnSelection * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                }
                spriteBatch.Draw(hpbar, new Rectangle(165 + VillagersOnSelection * 24, 722, 24, 5), Color.Red);
                spriteBatch.Draw(hpbar, new Rectangle(165 + VillagersOnSelection * 24, 722, 24 * hp / maxhp, 5), Color.Green);
            }
        }

        /// <summary>
        /// Shown while the build menu is open, in the Stop button's place.
        /// </summary>
        public void DrawInfo2(SpriteBatch spriteBatch, Input input, Texture2D minimarks, SpriteFont Font, Buildings buildings)
        {
            Rectangle stop = new Rectangle(690 + 38, 675, 32, 32);
            if (input.MouseRectScreen.Intersects(stop))
            {
                spriteBatch.Draw(minimarks, stop, new Rectangle(32, 0, 32, 32), Color.White);
                spriteBatch.DrawString(Font, "Close Buildmenu (Q)", new Vector2(690, 650), Color.Black);
                if (input.LeftMouseDown() && id == 1)
                {
                    buildings.buildmenu = false;
                    // Blocks the Stop button for 0.25 time units so the same click does not also
                    // stop the unit.
                    again = time + 0.25f;
                }
            }
            else
            {
                spriteBatch.Draw(minimarks, stop, new Rectangle(32, 0, 32, 32), Color.LightGray);
            }
        }

        /// <summary>
        /// Returns the object to a not-alive state with no job, cargo or target. It also zeroes the
        /// shared Game1.VillagerLkm and herokills, so calling it on any one unit resets those for
        /// all. MakeVillager reapplies hero stats for ids 4 to 6.
        /// </summary>
        public void Reset()
        {
            maxhp = 100;
            damage = 5f;
            armor = 0;
            idle = true;
            once2 = false;
            hide = false;
            carts = false;
            move = false;
            dead = false;
            upped = false;
            workspeed = 0.015f;
            wood = 0f;
            food = 0f;
            rock = 0f;
            crystal = 0f;
            hp = 0;
            // Pointing Target at the current position leaves no pending move.
            Target = Position;
            elossa = false;
            Game1.VillagerLkm = 0;
            Game1.herokills = 0;
            goupgrade = false;
            time2 = 0;
            that = 0;
            woodcutting = false;
            mining = false;
            foodcath = false;
            crystalcath = false;
            drawgrave = false;
            havetarget = false;
            selected = false;
            lastjob = 0;
        }
    }
}
