/*
 * Runs one hostile unit on a 32-pixel tile grid. MakeMonster writes a kind's stats into a reused
 * instance, selected by the numeric id. Update runs once per frame: it moves the unit, resolves
 * its attacks and effects against the shared villager, building, nature and monster arrays, and
 * reads the mouse for selection. Movement goes through an AiRoad or an Astar object, or
 * straight-line stepping, chosen by ai; the position and direction flags that come back drive the
 * sprite animation in Draw. Liveness follows hp alone, because each Update sets elossa from hp >
 * 0, while Draw and DrawBar render only where the fog map value at the unit's tile is 2.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace deadbuild
{
    /// <summary>
    /// Holds all state of a single monster in public fields. Kinds are told apart by the numeric id
    /// rather than by subclasses, so one object can be refilled by MakeMonster and emptied by Reset
    /// any number of times.
    /// </summary>
    class Monster
    {

        /// <summary>
        /// ai picks the movement mode in Update: 1 for AiRoad, 2 for Astar, 3 for direct stepping.
        /// morehp is added to maxhp for non-boss kinds at spawn. slow is a game time in seconds
        /// after which speed returns to normalspeed. damage and armorpen are handed to MakeKuti by
        /// the shooting kinds.
        /// </summary>
        public float hp, maxhp, damage, armor, missilespeed, armorpen, ai, fightai, id, skin, morehp, speed, normalspeed, slow;
        /// <summary>
        /// elossa mirrors hp &gt; 0 and gates most branches of Update and Draw. idle comes from the
        /// mover, while idling only turns true once idle has held for 0.2 seconds. attacking marks
        /// an adjacent building and attacking2 an adjacent nature entry.
        /// </summary>
        public bool elossa, selected, idle, idling, attacking, attacking2, dead, clicked;
        /// <summary>
        /// Position is the sprite's top-left pixel, and TilePosition is the tile under its centre.
        /// Target is the pixel point handed to the movers. FinalTarget is the level target in tile
        /// units, used to detect arrival and to restore Target after a detour.
        /// </summary>
        public Vector2 Position, TilePosition, Target, TargetTilePos, FinalTarget;
        public Rectangle Rect;
        public string name;
        /// <summary>
        /// again limits the idle re-target to once per idle spell, targetting marks an id 15 chase
        /// of villager T, and ghost is forwarded to Astar each frame.
        /// </summary>
        bool moveup, moveright, moveleft, movedown, pathnotfound, again, ghost, targetting;
        public bool targetable;
        /// <summary>
        /// T indexes the chased villager, TargetId the nature or building entry being hit, and Tid
        /// the building damaged on arrival. colorA is the draw alpha toggled for id 8; it starts at
        /// 155, so its first toggle lands on 205.
        /// </summary>
        int T, TargetId,Tid, colorA = 155;
        /// <summary>
        /// framecount counts non-idle frames toward the next animation step, frames is the sheet
        /// column (0 to 3), and direction is the sheet row. width and height size Rect, the bars
        /// and the selection overlay.
        /// </summary>
        public int framecount, frames, direction, width, height;
        /// <summary>
        /// time is the current total game seconds, and time2 is the last time the unit was moving
        /// or attacking. attackspeed is a cooldown length and attackspeed2 the next time an action
        /// is allowed. rot is a particle direction held at 100 times scale so that integer
        /// Rand.Next can spread around it.
        /// </summary>
        float time, time2, attackspeed, attackspeed2, rot;
        /// <summary>
        /// Leaves every field at its default; an instance only becomes active through MakeMonster.
        /// </summary>
        public Monster()
        {
        }
        /// <summary>
        /// Advances the monster one frame: it rebuilds its rectangle and tiles, handles mouse
        /// selection, derives liveness from hp, moves through the chosen mover, then runs
        /// kind-specific attacks and effects. Later blocks read flags set earlier in the same call,
        /// so block order matters. The arrays are walked at fixed sizes (100 villagers, 100
        /// monsters, 1000 nature entries, 500 buildings), so each must be at least that long.
        /// </summary>
        public void Update(Input input, Buildings buildings, Nature nature, AiRoad airoad, Astar astar, Tilemap tilemap, Random Rand, GameTime gameTime, ParticleEngine[] particleEngine, Villager[] villager, Monster[] monster, Kudit[] kudit)
        {
           
            // Rect is built from the position left by the previous frame, because movement happens
            // further down. The overlap tests against villagers and buildings later in this call
            // therefore use last frame's box.
            Rect = new Rectangle((int)Position.X, (int)Position.Y, width, height);
            // Integer division by 32 after a 16 px shift picks the tile under the sprite centre:
            // Position.X = 100 gives 116 / 32 = 3.
            TilePosition.X = (int)(Position.X + 16) / 32;
            TilePosition.Y = (int)(Position.Y + 16) / 32;
            // TargetTilePos has no centre shift, so Target is treated as the top-left corner of
            // its tile.
            TargetTilePos.X = (int)(Target.X) / 32;
            TargetTilePos.Y = (int)(Target.Y) / 32;
            // Every timer in this class compares against this absolute game time in seconds, not
            // against frame deltas.
            time = (float)gameTime.TotalGameTime.TotalSeconds;

            // idling needs idle to hold for more than 0.2 seconds with no attack, since any moving
            // or attacking frame pushes time2 forward to now.
            if (idle && time2 + 0.2f < time)
                idling = true;
            if (!idle || attacking)
            {
                time2 = time;
                idling = false;
            }

            // Box selection needs the drag rectangle over the monster, a left-button release, a
            // live monster and a visible tile (fog value 2). fogmap is indexed row first, as [Y,
            // X].
            if (input.selection.Intersects(Rect) && input.LeftMouseReleased() && elossa &&
                tilemap.fogmap[(int)TilePosition.Y, (int)TilePosition.X] == 2)
            {
                selected = true;
            }
            else
                if (!input.MouseRectScreen.Intersects(new Rectangle(212 , 668, 600, 100)))
                {
                    if (input.LeftMouseDown())
                        selected = false;
                }


            // The red highlight only applies while villager[0] is selected. When the button is
            // down over a dead monster, clicked keeps its previous value.
            if (input.MouseRect.Intersects(Rect) && input.RightMouseDown() && villager[0].selected)
            {
                if (elossa)
                {
                    clicked = true;
                }
            }
            else
                clicked = false;

            // Liveness is recomputed from hp every frame. Anything that raises hp above 0 makes
            // the monster live again, and anything that drops it to 0 or below ends it here on the
            // next Update.
            if(hp > 0 )
                elossa = true;
            else
            {
                elossa = false;
                selected = false;
                dead = true;
            }


            // AiRoad receives the current tile, pixel position, target tile and speed, and its
            // updated pixel position and direction flags are copied back. The mover keeps its own
            // PlayerX2/PlayerY2, which MakeMonster seeds at spawn.
            if(elossa && ai == 1)
            {
                airoad.Update((int)TilePosition.X, (int)TilePosition.Y, (int)Position.X, (int)Position.Y, (int)Target.X / 32, (int)Target.Y / 32, speed, true, tilemap);
                moveleft = airoad.moveleft;
                moveright = airoad.moveright;
                moveup = airoad.moveup;
                movedown = airoad.movedown;
                idle = airoad.idle;
                Position.X = airoad.PlayerX2;
                Position.Y = airoad.PlayerY2;
            }
            // Astar works the same way but also receives ghost. When it reports no path, Target
            // becomes the tile Astar settled on, times 32 to turn it back into pixels, and
            // pathnotfound enables the blocked-attack block further down.
            if(elossa && ai == 2)
            {
                astar.Update((int)TilePosition.X, (int)TilePosition.Y, (int)Position.X, (int)Position.Y , (int)Target.X/ 32, (int)Target.Y / 32, speed, true,tilemap, true, ghost);
                if (astar.pathnotfound)
                {
                    Target.X = astar.TargetX * 32;
                    Target.Y = astar.TargetY * 32;
                    pathnotfound = true;
                }
                moveleft = astar.moveleft;
                moveright = astar.moveright;
                moveup = astar.moveup;
                movedown = astar.movedown;
                idle = astar.idle;
                Position.X = astar.PlayerX2;
                Position.Y = astar.PlayerY2;
            }
            // Each axis steps by speed toward Target and stops inside a 1-pixel band. With speed
            // 0.8, a monster at X = 100 aiming at X = 100.5 fails both tests and stays put rather
            // than stepping past the point.
            if(elossa && ai == 3)
            {
                if (Target.X + 1 < Position.X)
                {
                    Position.X -= speed;
                    moveleft = true;
                    moveright = false;
                }
                else
                    if (Target.X - 1 > Position.X)
                    {
                        Position.X += speed;
                        moveright = true;
                        moveleft = false;
                    }
                    else
                        moveright = false;
                if (Target.Y + 1 < Position.Y)
                {
                    Position.Y -= speed;
                    moveup = true;
                    movedown = false;
                }
                else
                    if (Target.Y - 1 > Position.Y)
                    {
                        Position.Y += speed;
                        movedown = true;
                        moveup = false;
                    }
                    else
                    {
                        movedown = false;
                        moveup = false;
                    }
                // Only id 15 shoots while walking. The first live, unhidden villager in range
                // becomes the chase target and gets one MakeKuti shot, and attackspeed (3 s for
                // this kind) delays the next shot.
                if(id == 15)
                    for(int c = 0; c < 100 ; c++ )
                    {
                        // The 16 px shift moves the villager's reference point. A monster at (200,
                        // 100) and a villager at (120, 100) give dist (64, 0), length 64, which is
                        // inside the 100 px range.
                        Vector2 dist = new Vector2(Position.X - villager[c].Position.X-16 , Position.Y - villager[c].Position.Y);
                        if(dist.Length() < 100 && attackspeed2 < time && villager[c].elossa && villager[c].hide == false)
                        {
                            Target = villager[c].Position;
                            targetting = true;
                            T = c;
                            kudit[Game1.KutiLkm].MakeKuti(8, c, damage, armorpen, 0.95f, new Vector2(Position.X + 10, Position.Y - 5), villager[c].Position, 2, 2, 3, 1);
                            // Setting the cooldown and breaking limits it to one shot per
                            // cooldown, even with several villagers in range.
                            attackspeed2 = time + attackspeed;
                            break;
                        }
                    }
                // While chasing, Target follows villager T every frame. Once that villager is no
                // longer alive, the chase ends and Target returns to FinalTarget in pixels.
                if(targetting)
                {
                    Target = villager[T].Position;
                    if (!villager[T].elossa)
                    {
                        targetting = false;
                        Target.X = FinalTarget.X * 32;
                        Target.Y = FinalTarget.Y * 32;
                    }
                }
            }
            // ids 6 and 16 shoot the first villager in range on a fixed 1.5 s cooldown but do not
            // chase. Target is pointed at the villager and then immediately reset to FinalTarget,
            // so only T and the shot remain.
            if((id == 6 && elossa) || (id == 16 && elossa ))
            {
                for (int c = 0; c < 100; c++)
                {
                    Vector2 dist = new Vector2(Position.X - villager[c].Position.X-16 , Position.Y - villager[c].Position.Y);
                    
                    if (dist.Length() < 100 && attackspeed2 < time && villager[c].elossa && villager[c].hide == false)
                    {
                        Target = villager[c].Position;
                        T = c;
                        kudit[Game1.KutiLkm].MakeKuti(8, c, damage, armorpen, 0.95f, new Vector2(Position.X + 10, Position.Y - 5), villager[c].Position, 2, 2, 3, 1);
                        attackspeed2 = time + 1.5f;
                        Target.X = FinalTarget.X * 32;
                        Target.Y = FinalTarget.Y * 32;
                        break;
                    }
                }

            }
            // Arrival is an exact match between the whole-number TilePosition and FinalTarget. The
            // test can only succeed when MakeMonster was given a LevelTarget whose coordinates are
            // multiples of 32.
            if(TilePosition == FinalTarget && elossa)
            {
                // Subtracting maxhp takes hp to 0 or below whenever hp was at most maxhp, so
                // elossa turns false on the next Update and this block does not repeat. The damage
                // goes to building Tid, chosen at spawn.
                hp -= maxhp;
                buildings.hp[Tid] -= damage;
                // The hit sound plays only when the target building survives the hit.
                if (Game1.soundeffects && buildings.hp[Tid] > 0)
                {
                    Game1.hitHq.Play(Game1.volume_s, 0f, 0f);
                }
                // Fifty emitters start on consecutive particle slots from Game1.ParticlesLkm; that
                // counter is read here but not advanced.
                int ParticlesLkm = Game1.ParticlesLkm;
                int M = ParticlesLkm + 50;
                for (int c = ParticlesLkm; c < M; c++)
                    particleEngine[c].MakeEmmiter(Rand.Next(0, 20) * 0.1f, 0, 0.1f, Rand.Next(0, 613) * 0.01f, new Vector2(Position.X + 28, Position.Y + 5), new Color(245, 105, 50, 255-Rand.Next(0, 255)), Color.White, new Vector2(Rand.Next(0, 5), Rand.Next(0, 5)), new Vector2(Rand.Next(0, 4), Rand.Next(0, 4)), 25, 1, false, 0, false);
            }
            // When Astar found no path and the monster stopped, it attacks what is next to it,
            // nature entries first and then buildings. Reach is a Euclidean distance of at most 1
            // tile, which covers its own tile and the four edge neighbours but not diagonals
            // (about 1.41).
            if(idle && pathnotfound && elossa)
            {
                for(int c = 0; c < 1000 ; c++)
                {
                    if (nature.elossa[c])
                    {
                        Vector2 Tile = new Vector2();
                        Tile.X = nature.Pos[c].X;
                        Tile.Y = nature.Pos[c].Y;
                        Vector2 dist = Tile - TilePosition;
                        if (dist.Length() <= 1f)
                        {
                            // TargetId keeps the lowest matching index, because the loop breaks on
                            // the first adjacent entry.
                            TargetId = c;
                            attacking2 = true;
                            break;
                        }
                    }
                    // This reset only runs if the loop reaches the last index without a match. A
                    // match at index 999 breaks before this check, so attacking2 stays true.
                    if (c == 999)
                       attacking2 = false;
                }
                if(attacking2 && attackspeed2 < time)
                {
                    // One hit lowers the entry's wood, food and rock by damage all at once.
                    attackspeed2 = time + attackspeed;
                    nature.wood[TargetId] -= damage;
                    nature.food[TargetId] -= damage;
                    nature.rock[TargetId] -= damage;
                }
                // Buildings reuse TargetId and the same cooldown. If a nature hit just fired,
                // attackspeed2 is already in the future, so no building is hit that frame even
                // when one is adjacent.
                for(int c = 0; c < 500 ; c++)
                {
                    
                    // Dead and hidden buildings are skipped, and the same last-index reset clears
                    // attacking when no building is adjacent.
                    if (buildings.elossa[c] && !buildings.hidden[c])
                    {
                        Vector2 Tile = new Vector2();
                        Tile.X = buildings.TilePos[c].X;
                        Tile.Y = buildings.TilePos[c].Y;
                        Vector2 dist = Tile - TilePosition;
                        if (dist.Length() <= 1f)
                        {
                            TargetId = c;
                            attacking = true;
                            break;
                        }
                    }
                    if (c == 499)
                    {
                        attacking = false;
                    }
                }
                if(attacking && attackspeed2 < time)
                {
                    attackspeed2 = time + attackspeed;
                    buildings.hp[TargetId] -= damage;
                    // rot is chosen from where the building lies in the same row or column. A
                    // building on the monster's own tile matches none of the four tests, so the
                    // previous rot is kept.
                    if (buildings.TilePos[TargetId].X > TilePosition.X && buildings.TilePos[TargetId].Y == TilePosition.Y) rot = 0;
                    if (buildings.TilePos[TargetId].X < TilePosition.X && buildings.TilePos[TargetId].Y == TilePosition.Y) rot = 3.14f*100/ 1;
                    if (buildings.TilePos[TargetId].X == TilePosition.X && buildings.TilePos[TargetId].Y > TilePosition.Y) rot = 1.41f * 100/ 1;
                    if (buildings.TilePos[TargetId].X == TilePosition.X && buildings.TilePos[TargetId].Y < TilePosition.Y) rot = 4.86f *100/ 1;
                    // Each particle direction is Rand.Next(rot - 50, rot + 50) * 0.01. rot 0 gives
                    // -0.50 to 0.49, and rot 314 gives 2.64 to 3.63. All 25 calls use the same
                    // particleEngine slot.
                    for (int c = 0; c < 25; c++)
                    {
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(20, 40) * 0.1f, 0, 0.2f, Rand.Next((int)rot-50, (int)rot + 50) * 0.01f, new Vector2(Position.X , Position.Y + 16), new Color(Rand.Next(0, 50), Rand.Next(0, 50), Rand.Next(0, 50), Rand.Next(125, 225)), Color.White, new Vector2(Rand.Next(4, 8), Rand.Next(4, 8)), new Vector2(Rand.Next(4, 5), Rand.Next(4, 5)), 1, 1, false, 0, true);
                    }

                    if (Game1.soundeffects)
                    {
                        Game1.Zhit.Play(Game1.volume_s , 0f, 0f);
                    }
                }

            }
            // After 0.2 s of idling without an attack, Target is set back to the level target
            // once. again blocks repeats until idling ends, so the mover gets one fresh request
            // per idle spell.
            if(idling && !attacking && !again)
            {
                again = true;
                Target.X = FinalTarget.X * 32;
                Target.Y = FinalTarget.Y * 32;
                
            }
            if (!idling)
                again = false;
            // ids 19 and 20 flatten every live, unhidden building their Rect overlaps by setting
            // its hp to 0, sparing buildings with id 18 or 26.
            if ((id == 20 && elossa) || (id == 19 && elossa))
            {
                for(int c = 0; c<500; c++)
                {
                    if (buildings.elossa[c] && buildings.id[c] != 18 && buildings.id[c] != 26 && !buildings.hidden[c] && Rect.Intersects(buildings.Rect[c]))
                    {
                        buildings.hp[c] = 0;
                    }
                }
                // This single-pass loop emits one particle per frame, and only on visible tiles.
                // The two kinds differ only in the spawn offset.
                for (int c = 0; c < 1; c++)
                {
                    int x, y;
                    x = Rand.Next(5, 10);
                    y = Rand.Next(5, 10);
                    if (tilemap.fogmap[(int)TilePosition.Y, (int)TilePosition.X] == 2)
                    {
                        if(id == 20)
                            particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(20, 40) * 0.01f, 0, 0.03f, Rand.Next(0, 640) * 0.01f, new Vector2(Position.X + Rand.Next(25, 45), Position.Y + Rand.Next(5, 30)), new Color(Rand.Next(0, 25), Rand.Next(50, 155), Rand.Next(0, 55), Rand.Next(1, 100)), Color.Black, new Vector2(x, y), new Vector2(x, y), 4.5f, 2, false, 1f, false);
                        if (id == 19)
                            particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(20, 40) * 0.01f, 0, 0.03f, Rand.Next(0, 640) * 0.01f, new Vector2(Position.X + Rand.Next(20, 35), Position.Y + Rand.Next(20, 35)), new Color(Rand.Next(0, 25), Rand.Next(50, 155), Rand.Next(0, 55), Rand.Next(1, 100)), Color.Black, new Vector2(x, y), new Vector2(x, y), 4.5f, 2, false, 1f, false);
                    }
                }

            }

            // ids 18 and 21 set hp to 0 for every live villager whose Rect overlaps theirs.
            if ((id == 21 && elossa) || (id == 18 && elossa))
            {
                for (int c = 0; c < 100; c++)
                {
                    if (villager[c].elossa && Rect.Intersects(villager[c].Rect))
                    {
                        villager[c].hp = 0;
                    }
                }
                for (int c = 0; c < 1; c++)
                {
                    int x, y;
                    x = Rand.Next(5, 10);
                    y = Rand.Next(5, 10);
                    if (tilemap.fogmap[(int)TilePosition.Y, (int)TilePosition.X] == 2)
                    {
                        // Rand.Next(a, a + 1) always returns a, so the four emitters get fixed
                        // fourth arguments of 6.12, 3.14, 4.50 and 0.90. Only their first argument
                        // (1.2 or 1.3) and their alpha vary.
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(12, 14) * 0.1f, 0.1f, 0.003f, Rand.Next(612, 613) * 0.01f, new Vector2(Position.X + 32, Position.Y + 32), new Color(100, 25, 100, Rand.Next(20, 150)), Color.Peru, new Vector2(1, 1), new Vector2(5, 5), 2.4f, 1, false, 0.05f, false);
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(12, 14) * 0.1f, 0.1f, 0.003f, Rand.Next(314, 315) * 0.01f, new Vector2(Position.X + 32, Position.Y + 32), new Color(100, 25, 100, Rand.Next(20, 150)), Color.Peru, new Vector2(1, 1), new Vector2(5, 5), 2.4f, 1, false, 0.05f, false);
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(12, 14) * 0.1f, 0.1f, 0.003f, Rand.Next(450, 451) * 0.01f, new Vector2(Position.X + 32, Position.Y + 32), new Color(100, 25, 100, Rand.Next(20, 150)), Color.Peru, new Vector2(1, 1), new Vector2(5, 5), 2.4f, 1, false, 0.05f, false);
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(12, 14) * 0.1f, 0.1f, 0.003f, Rand.Next(90, 91) * 0.01f, new Vector2(Position.X + 32, Position.Y + 32), new Color(100, 25, 100, Rand.Next(20, 150)), Color.Peru, new Vector2(1, 1), new Vector2(5, 5), 2.4f, 1, false, 0.05f, false);
                    }
                }

            }
            if ((id == 22 && elossa))
            {
                // id 22 emits one particle every frame with no fog check; its fourth argument
                // ranges over 0 to 612 as drawn.
                particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(15, 39) * 0.1f, 0.1f, 0.005f, Rand.Next(0, 613), new Vector2(Position.X + 32 , Position.Y + 32), new Color(50, 200, 50 ,Rand.Next(20,150)), Color.Pink, new Vector2(3, 3), new Vector2(5, 5), 6, 2, false, 0.03f, false);

            }

            // A speed reduction paired with a future slow time lasts until then. Once game time
            // passes slow, speed is reset to the spawn value in normalspeed every frame.
            if (slow < gameTime.TotalGameTime.TotalSeconds)
                speed = normalspeed;

            // id 8 alternates between faint (alpha 25, untargetable, for 1 s) and visible (alpha
            // 205, targetable, for 2 s), using attackspeed2 as its timer. The blocked-attack block
            // above uses the same field, so hits and toggles shift each other's timing.
            if (elossa && attackspeed2 < time && id == 8)
            {
                if (colorA == 205)
                {
                    colorA = 25;
                    targetable = false;
                    attackspeed2 = time + 1f;
                }
                else
                {
                    colorA = 205;
                    targetable = true;
                    attackspeed2 = time + 2f;
                }
            }
            // id 17 heals one live, damaged monster within 75 px by 2 hp per cooldown (0.5 s for
            // this kind). After the first heal the cooldown fails for the rest of the loop.
            // Because the test is hp < maxhp, hp can finish just under 2 above maxhp.
            if(elossa && id == 17)
            {
                for(int c = 0; c < 100  ; c++)
                {
                    Vector2 dist = Position - monster[c].Position;
                    if(dist.Length() < 75 && attackspeed2 < time && monster[c].elossa && monster[c].hp < monster[c].maxhp)
                    {
                        monster[c].hp += 2;
                        attackspeed2 = time + attackspeed;
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(5, 15) * 0.1f, 0.1f, 0.005f, Rand.Next(0, 613), new Vector2(monster[c].Position.X + 16, monster[c].Position.Y + 32), new Color(200, Rand.Next(0,50), Rand.Next(100,200), Rand.Next(20, 150)), Color.Pink, new Vector2(1, 1), new Vector2(4, 4), 1, 2, false, 0.023f, false);
                    }
                }
            }
        }
        /// <summary>
        /// Prepares this instance as a kind id2 monster. It marks the instance live and places it,
        /// then seeds both movers with the spawn pixel position and a reset request. It records
        /// target building Tid and the level target, then applies the kind's stats. An id2 with no
        /// matching block leaves id and the stats from the instance's previous use.
        /// </summary>
        public void MakeMonster(int id2 , int TargetID, Vector2 Position2, Vector2 LevelTarget, AiRoad airoad, Astar astar, Random Rand)
        {
            elossa = true;
            dead = false;
            Position = Position2;
            width = 24;
            height = 32;
            ghost = false;
            targetable = true;
            airoad.reset = true;
            astar.reset = true;
            astar.PlayerX2 = Position.X;
            astar.PlayerY2 = Position.Y;
            airoad.PlayerX2 = Position.X;
            airoad.PlayerY2 = Position.Y;
            Tid = TargetID;
            Target.X = LevelTarget.X;
            Target.Y = LevelTarget.Y;
            // FinalTarget is not floored: LevelTarget (640, 320) gives tile (20, 10), but (650,
            // 320) gives 20.3125, which Update's arrival test never matches.
            FinalTarget.X = Target.X / 32;
            FinalTarget.Y = Target.Y / 32;
            // The spawn tile is taken without the +16 shift used by Update, which overwrites it on
            // its first call.
            TilePosition.X = Position2.X / 32;
            TilePosition.Y = Position2.Y / 32;
           
            // Kinds 1 to 6 leave attackspeed unchanged, so it keeps any earlier value; on a fresh
            // instance that is 0.
            if(id2 == 1)
            {
                name = "Zombie";
                id = id2;
                maxhp = 75 + morehp;
                hp = maxhp;
                armor = 0;
                speed = 0.6f;
                normalspeed = speed;
                damage = 35;
                ai = 1;
                fightai = 1;
                // Rand.Next(1, 3) yields 1 or 2, which Draw uses to pick the tint or sheet.
                skin = Rand.Next(1,3);
            }
            if(id2 == 2)
            {
                name = "Fat Zombie";
                id = id2;
                maxhp = 150 + morehp;
                hp = maxhp;
                armor = 5;
                speed = 0.4f;
                normalspeed = speed;
                damage = 50;
                ai = 1;
                fightai = 1;
            }
            if(id2 == 3)
            {
                name = "Armored Zombie";
                id = id2;
                maxhp = 125 + morehp;
                hp = maxhp;
                armor = 150;
                speed = 0.4f;
                normalspeed = speed;
                damage = 35;
                ai = 1;
                fightai = 2;
                skin = Rand.Next(1, 3);
            }
            if(id2 == 4)
            {
                name = "Creeper";
                id = id2;
                maxhp = 75 + morehp;
                hp = maxhp;
                armor = 25;
                speed = 0.45f;
                normalspeed = speed;
                damage = 75;
                ai = 1;
                fightai = 2;
            }
            if(id2 == 5)
            {
                name = "Orc Warrior";
                id = id2;
                maxhp = 250 + morehp;
                hp = maxhp;
                armor = 175;
                speed = 0.45f;
                normalspeed = speed;
                damage = 40;
                ai = 1;
                fightai = 2;
            }
            if(id2 == 6)
            {
                name = "Goblin Mage";
                id = id2;
                maxhp = 55 + morehp;
                hp = maxhp;
                armor = 25;
                speed = 0.58f;
                normalspeed = speed;
                damage = 30;
                ai = 1;
                fightai = 2;
            }
            if(id2 == 8)
            {
                name = "Ghost";
                id = id2;
                maxhp = 200 + morehp;
                hp = maxhp;
                armor = 0;
                speed = 0.7f;
                normalspeed = speed;
                damage = 20;
                ai = 2;
                fightai = 2;
                attackspeed = 1;
                // ghost = true is passed on to Astar in every Update.
                ghost = true;
            }
            if (id2 == 17)
            {
                name = "Dark Mage";
                id = id2;
                maxhp = 175 + morehp;
                hp = maxhp;
                armor = 105;
                speed = 0.565f;
                normalspeed = speed;
                damage = 20;
                ai = 2;
                fightai = 2;
                attackspeed = 0.5f;
            }
            if (id2 == 10)
            {
                name = "Roamer Zombie";
                id = id2;
                maxhp = 50 + morehp;
                hp = maxhp;
                armor = 0;
                speed = 0.45f;
                normalspeed = speed;
                damage = 25;
                ai = 2;
                fightai = 2;
                attackspeed = 1;
            }
            if (id2 == 11)
            {
                name = "Fat Roamer";
                id = id2;
                maxhp = 125 + morehp;
                hp = maxhp;
                armor = 50;
                speed = 0.35f;
                normalspeed = speed;
                damage = 35;
                ai = 2;
                fightai = 2;
                attackspeed = 1;
            }
            if (id2 == 12)
            {
                name = "Armored Roamer";
                id = id2;
                maxhp = 150 + morehp;
                hp = maxhp;
                armor = 75;
                speed = 0.4f;
                normalspeed = speed;
                damage = 30;
                ai = 2;
                fightai = 2;
                attackspeed = 1;
            }
            if (id2 == 13)
            {
                name = "ROAMING ORC";
                id = id2;
                maxhp = 300 + morehp;
                hp = maxhp;
                armor = 100;
                speed = 0.31f;
                normalspeed = speed;
                damage = 35;
                ai = 2;
                fightai = 2;
                attackspeed = 1;
            }
            if (id2 == 14)
            {
                name = "Roaming Creeper";
                id = id2;
                maxhp = 175 + morehp;
                hp = maxhp;
                armor = 20;
                speed = 0.45f;
                normalspeed = speed;
                damage = 75;
                ai = 2;
                fightai = 2;
                attackspeed = 1;
            }
            if(id2 == 15)
            {
                name = "Betalisk";
                id = id2;
                maxhp = 40 + morehp;
                hp = maxhp;
                armor = 10;
                speed = 0.8f;
                normalspeed = speed;
                damage = 30;
                ai = 3;
                fightai = 2;
                attackspeed = 3f;
                missilespeed = 1;
                armorpen = 0;
            }
            if (id2 == 16)
            {
                name = "Goblin Mage";
                id = id2;
                maxhp = 55 + morehp;
                hp = maxhp;
                armor = 25;
                speed = 0.58f;
                normalspeed = speed;
                damage = 30;
                ai = 2;
                fightai = 2;
                attackspeed = 1;
            }
            // Boss kinds ignore morehp and use a 64 x 64 size for Rect, the bars and the selection
            // frame.
            if (id2 == 18)
            {
            name = "The Hell";
            id = id2;
            maxhp = 10000;
            hp = maxhp;
            armor = 155;
            speed = 0.35f;
            normalspeed = speed;
            damage = 100;
            ai = 2;
            fightai = 2;
            attackspeed = 1;
            width = 64;
            height = 64;
            }
            if (id2 == 19)
            {
                name = "Ambonimation";
                id = id2;
                // When neither medium nor easy is set, maxhp keeps whatever value this instance
                // last held.
                if(Game1.medium)
                   maxhp = 6500;
                if(Game1.easy)
                    maxhp = 5000;
                hp = maxhp;
                armor = 100;
                speed = 0.25f;
                normalspeed = speed;
                damage = 100;
                ai = 2;
                fightai = 2;
                attackspeed = 1;
                width = 64;
                height = 64;
            }
            if (id2 == 20)
            {
                name = "Ambonimation";
                id = id2;
                maxhp = 4000;
                hp = maxhp;
                armor = 50;
                speed = 0.25f;
                normalspeed = speed;
                damage = 100;
                ai = 1;
                fightai = 2;
                attackspeed = 1;
                width = 64;
                height = 64;
            }
            if (id2 == 21)
            {
                name = "The Hell";
                id = id2;
                maxhp = 5000;
                hp = maxhp;
                armor = 55;
                speed = 0.25f;
                normalspeed = speed;
                damage = 100;
                ai = 1;
                fightai = 2;
                attackspeed = 1;
                width = 64;
                height = 64;
            }
            if (id2 == 22)
            {
                name = "The BOSS";
                id = id2;
                maxhp = 20000;
                hp = maxhp;
                armor = 150;
                speed = 0f;
                normalspeed = speed;
                damage = 100;
                ai = 1;
                fightai = 2;
                attackspeed = 1;
                width = 64;
                height = 64;
            }
            // The shared spawn counter wraps after passing 98: 97 becomes 98, and 98 becomes 99
            // and then 0, so after this method it is always in 0 to 98.
            Game1.MonsterLkm++;
            if (Game1.MonsterLkm > 98)
                Game1.MonsterLkm = 0;
        }

        /// <summary>
        /// Renders the sprite of a live monster on a visible tile. The animation counters advance
        /// before the fog test, so they keep running for monsters hidden in fog.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Texture2D boss1, Texture2D boss2,Texture2D boss3, Texture2D monster, Texture2D monster2, Texture2D monster3_1, Texture2D monster3_2, Texture2D monster4, Texture2D monster5, Texture2D monster6, Texture2D monster8, Texture2D monster9, Texture2D betalisk, Texture2D select, Texture2D hpbar, Texture2D square_open,  SpriteFont Arial, Tilemap tilemap)
        {
            if(elossa)
            {
                // framecount only rises on non-idle frames, so a walking monster moves to the next
                // column every 16 calls, cycling through columns 0 to 3.
                if (framecount > 15)
                {
                    frames++;
                    framecount = 0;
                }
                if (!idle)
                    framecount++;
                if (frames > 3)
                    frames = 0;
                // Up wins over right, right over down, and down over left; with no flag set, the
                // last direction row is kept.
                if (moveup == true)
                    direction = 0;
                else
                    if(moveright == true)
                        direction = 1;
                    else
                        if (movedown == true)
                            direction = 2;
                        else
                            if (moveleft == true)
                                direction = 3;
            }
            // Normal sheets use 24 x 32 cells at column 24*frames and row 32*direction, and the
            // sprite is drawn 7 px above Position.
            if (elossa && tilemap.fogmap[(int)TilePosition.Y, (int)TilePosition.X] == 2)
            {
                if(id == 1)
                {
                    if(skin == 1)
                        spriteBatch.Draw(monster, new Rectangle((int)Position.X, (int)Position.Y-7 , 24, 32), new Rectangle(24*frames, 32*direction, 24, 32), Color.White);
                    else
                        spriteBatch.Draw(monster, new Rectangle((int)Position.X, (int)Position.Y-7, 24, 32), new Rectangle(24 * frames, 32 * direction, 24, 32), Color.LightGreen);
                }
                if (id == 2)
                    spriteBatch.Draw(monster2, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.White);
                if (id == 3)
                {
                    if(skin == 1)
                        spriteBatch.Draw(monster3_1, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.White);
                    if (skin == 2)
                        spriteBatch.Draw(monster3_2, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction, 24, 32), Color.White);
                }
                if (id == 4)
                    spriteBatch.Draw(monster4, new Rectangle((int)Position.X, (int)Position.Y-7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.White);
                if (id == 5)
                    spriteBatch.Draw(monster5, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.White);
                if (id == 6 || id == 16)
                    spriteBatch.Draw(monster6, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.White);
                // id 8 is drawn grey with alpha colorA, which Update toggles.
                if (id == 8)
                    spriteBatch.Draw(monster8, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), new Color(200, 200, 200, colorA));
                if (id == 17)
                    spriteBatch.Draw(monster9, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.White);

                // Roamer kinds 10 to 14 reuse the sheets of kinds 1, 2, 3, 5 and 4, tinted
                // GreenYellow.
                if (id == 10)
                    spriteBatch.Draw(monster, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.GreenYellow);
                if (id == 11)
                    spriteBatch.Draw(monster2, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.GreenYellow);
                if (id == 12)
                    spriteBatch.Draw(monster3_1, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.GreenYellow);
                if (id == 13)
                    spriteBatch.Draw(monster5, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.GreenYellow);
                if (id == 14)
                    spriteBatch.Draw(monster4, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.GreenYellow);

                if (id == 15)
                    spriteBatch.Draw(betalisk, new Rectangle((int)Position.X, (int)Position.Y - 7, 24, 32), new Rectangle(24 * frames, 32 * direction,  24, 32), Color.White);
                // Boss sheets use 48 x 64 cells; boss2 is stretched to 64 px wide, and boss3
                // always shows its top-left 64 x 64 cell.
                if (id == 20 || id == 19)
                    spriteBatch.Draw(boss1, new Rectangle((int)Position.X, (int)Position.Y - 7, 48, 64), new Rectangle(48 * frames, 64 * direction, 48, 64), Color.White);
                if (id == 21 || id == 18)
                    spriteBatch.Draw(boss2, new Rectangle((int)Position.X, (int)Position.Y - 7, 64, 64), new Rectangle(48 * frames, 64 * direction, 48, 64), Color.White);
                if (id == 22)
                    spriteBatch.Draw(boss3, new Rectangle((int)Position.X, (int)Position.Y - 7, 64, 64), new Rectangle(0, 0, 64,64), Color.White);
            }
        }

        /// <summary>
        /// Draws the overlays of a live, visible monster: a red outline while clicked, the health
        /// bar above the sprite and the selection frame.
        /// </summary>
        public void DrawBar(SpriteBatch spriteBatch, Texture2D hpbar, Texture2D select, Texture2D square_open, Tilemap tilemap)
        {
            if (elossa && tilemap.fogmap[(int)TilePosition.Y, (int)TilePosition.X] == 2)
            {
                if (clicked)
                {
                    // The outline is shifted 2 px up and left but keeps the monster's own width
                    // and height.
                    spriteBatch.Draw(square_open, new Rectangle((int)Position.X-2, (int)Position.Y-2, width, height), Color.Red);

                }
                spriteBatch.Draw(hpbar, new Rectangle((int)Position.X, (int)Position.Y-hpbar.Height, width, 5), Color.Red);
                // Integer math gives the green width: width 24, hp 50 and maxhp 75 give 24*50/75 =
                // 16 px over the 24 px red bar. hp is truncated first, so 0.9 hp shows 0 px.
                spriteBatch.Draw(hpbar, new Rectangle((int)Position.X,(int) Position.Y - hpbar.Height, width * (int)hp / (int)maxhp, 5), Color.Green);
                if(selected)
                    spriteBatch.Draw(select, new Rectangle((int)Position.X, (int)Position.Y, width, height), Color.White);
            }
        }
        /// <summary>
        /// Draws this monster's entry in the selection panel, where MonsterCount is its place in
        /// the selection. The first entry gets a large portrait with hp text, name and armor, and
        /// entries 1 to 20 get a small icon and bar in two rows. No fog test applies here.
        /// </summary>
        public void DrawInfo(SpriteBatch spriteBatch, Texture2D boss1, Texture2D boss2, Texture2D boss3, Texture2D monsterTex, Texture2D monsterTex2, Texture2D monsterTex3_1, Texture2D monsterTex3_2, Texture2D monsterTex4, Texture2D monsterTex5, Texture2D monsterTex6, Texture2D monsterTex8, Texture2D monsterTex9, Texture2D betalisk, Texture2D hpbar, SpriteFont ArialMedium, int MonsterCount)

        {
            // Row 64 (row 128 for bosses) is the third sheet row, the one Draw uses for direction
            // 2. The large portrait animates with frames.
            if (MonsterCount == 1)
            {
                if (id == 1)
                {
                    if (skin == 1)
                        spriteBatch.Draw(monsterTex, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64, 24, 32), Color.White);
                    else
                        spriteBatch.Draw(monsterTex, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64, 24, 32), Color.LightGreen);
                }
                if (id == 2)
                    spriteBatch.Draw(monsterTex2, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.White);
                if (id == 3)
                {
                    if (skin == 1)
                        spriteBatch.Draw(monsterTex3_1, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.White);
                    else
                        spriteBatch.Draw(monsterTex3_2, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.White);
                }
                if (id == 4)
                    spriteBatch.Draw(monsterTex4, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.White);
                if (id == 5)
                    spriteBatch.Draw(monsterTex5, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.White);
                if (id == 6 || id == 16)
                    spriteBatch.Draw(monsterTex6, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.White);
                if (id == 8)
                    spriteBatch.Draw(monsterTex8, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.White);
                if (id == 17)
                    spriteBatch.Draw(monsterTex9, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.White);

                if (id == 10)
                    spriteBatch.Draw(monsterTex, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.GreenYellow);
                if (id == 11)
                    spriteBatch.Draw(monsterTex2, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.GreenYellow);
                if (id == 12)
                    spriteBatch.Draw(monsterTex3_1, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.GreenYellow);
                if (id == 13)
                    spriteBatch.Draw(monsterTex5, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.GreenYellow);
                if (id == 14)
                    spriteBatch.Draw(monsterTex4, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.GreenYellow);

                if (id == 15)
                    spriteBatch.Draw(betalisk, new Rectangle(345, 685, 24, 32), new Rectangle(24 * frames, 64,  24, 32), Color.White);
                if (id == 20 || id == 19)
                    spriteBatch.Draw(boss1, new Rectangle(321, 661 , 64, 64), new Rectangle(48 * frames, 128, 48, 64), Color.White);
                if (id == 21 || id == 18)
                    spriteBatch.Draw(boss2, new Rectangle(325, 665, 64, 64), new Rectangle(48 * frames, 128, 48, 64), Color.White);
                if (id == 22)
                    spriteBatch.Draw(boss3, new Rectangle(325, 665, 64, 64), new Rectangle(0, 0, 64, 64), Color.White);
                spriteBatch.Draw(hpbar, new Rectangle(327, 740, 64, 20), Color.Red);
                // The same truncating bar formula scaled to 64 px: hp 3000 of maxhp 10000 gives
                // 64*3000/10000 = 19 px.
                spriteBatch.Draw(hpbar, new Rectangle(327, 740, 64 * (int)hp / (int)maxhp, 20), Color.Green);
                // Both numbers are truncated to whole values before they are shown.
                spriteBatch.DrawString(ArialMedium, (int)hp + "/" + (int)maxhp, new Vector2(332, 741), Color.White);
                spriteBatch.DrawString(ArialMedium, name + "  Armor:" + armor, new Vector2(425, 673), Color.White);

            }
            // This block also runs for MonsterCount 1, so a single selected monster gets both the
            // portrait and a small icon at x 405 + 24 = 429.
            if (MonsterCount <= 10)
            {
                // Small icons use the fixed cell at x 24, while boss icons still follow frames.
                if (id == 1)
                {
                    if (skin == 1)
                        spriteBatch.Draw(monsterTex, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                    else
                        spriteBatch.Draw(monsterTex, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.LightGreen);
                }
                if (id == 2)
                    spriteBatch.Draw(monsterTex2, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                if (id == 3)
                {
                    if (skin == 1)
                        spriteBatch.Draw(monsterTex3_1, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                    else
                        spriteBatch.Draw(monsterTex3_2, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                }
                if (id == 4)
                    spriteBatch.Draw(monsterTex4, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                if (id == 5)
                    spriteBatch.Draw(monsterTex5, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                if (id == 6 || id == 16)
                    spriteBatch.Draw(monsterTex6, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                if (id == 8)
                    spriteBatch.Draw(monsterTex8, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                if (id == 17)
                    spriteBatch.Draw(monsterTex9, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);

                if (id == 10)
                    spriteBatch.Draw(monsterTex, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.GreenYellow);
                if (id == 11)
                    spriteBatch.Draw(monsterTex2, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.GreenYellow);
                if (id == 12)
                    spriteBatch.Draw(monsterTex3_1, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.GreenYellow);
                if (id == 13)
                    spriteBatch.Draw(monsterTex5, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.GreenYellow);
                if (id == 14)
                    spriteBatch.Draw(monsterTex4, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.GreenYellow);

                if (id == 15)
                    spriteBatch.Draw(betalisk, new Rectangle(405 + MonsterCount * 24, 695, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                if (id == 20 || id == 19)
                    spriteBatch.Draw(boss1, new Rectangle(405 + MonsterCount * 24, 695, 34, 44), new Rectangle(48 * frames, 128, 48, 64), Color.White);
                if (id == 21 || id == 18)
                    spriteBatch.Draw(boss2, new Rectangle(405 + MonsterCount * 24, 695, 34, 44), new Rectangle(48 * frames, 128, 48, 64), Color.White);
                if (id == 22)
                    spriteBatch.Draw(boss3, new Rectangle(405 + MonsterCount * 24, 695, 34, 44), new Rectangle(0, 0, 64, 64), Color.White);
                spriteBatch.Draw(hpbar, new Rectangle(405 + MonsterCount * 24, 690, 24, 5), Color.Red);
                spriteBatch.Draw(hpbar, new Rectangle(405 + MonsterCount * 24, 690, 24 * (int)hp / (int)maxhp, 5), Color.Green);
            }
            // The second row starts 240 px further left so that counts continue beneath the first
            // row: count 11 lands at 165 + 264 = 429, the same x as count 1. This row has no boss
            // icons, and counts above 20 draw nothing.
            if(MonsterCount > 10  && MonsterCount <= 20)
            {
                if (id == 1)
                {
                    if (skin == 1)
                        spriteBatch.Draw(monsterTex, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                    else
                        spriteBatch.Draw(monsterTex, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.LightGreen);
                }
                if (id == 2)
                    spriteBatch.Draw(monsterTex2, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                if (id == 3)
                {
                    if (skin == 1)
                        spriteBatch.Draw(monsterTex3_1, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                    else
                        spriteBatch.Draw(monsterTex3_2, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                }
                if (id == 4)
                    spriteBatch.Draw(monsterTex4, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                if (id == 5)
                    spriteBatch.Draw(monsterTex5, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                if (id == 6 || id == 16)
                    spriteBatch.Draw(monsterTex6, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                if (id == 8)
                    spriteBatch.Draw(monsterTex8, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                if (id == 17)
                    spriteBatch.Draw(monsterTex9, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);

                if (id == 10)
                    spriteBatch.Draw(monsterTex, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.GreenYellow);
                if (id == 11)
                    spriteBatch.Draw(monsterTex2, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.GreenYellow);
                if (id == 12)
                    spriteBatch.Draw(monsterTex3_1, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.GreenYellow);
                if (id == 13)
                    spriteBatch.Draw(monsterTex5, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.GreenYellow);
                if (id == 14)
                    spriteBatch.Draw(monsterTex4, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.GreenYellow);

                if (id == 15)
                    spriteBatch.Draw(betalisk, new Rectangle(165 + MonsterCount * 24, 727, 24, 32), new Rectangle(24, 64, 24, 32), Color.White);
                spriteBatch.Draw(hpbar, new Rectangle(165 + MonsterCount * 24, 722, 24, 5), Color.Red);
                spriteBatch.Draw(hpbar, new Rectangle(165 + MonsterCount * 24 , 722, 24 * (int)hp / (int)maxhp, 5), Color.Green);

            }
        }
        

        /// <summary>
        /// Returns the instance to an unused state. hp 0 and elossa false stop Update from reviving
        /// it, and Game1.MonsterLkm, shared by all monsters, goes back to 0. Fields such as
        /// selected, Target and the stats keep their values until the next MakeMonster.
        /// </summary>
        public void Reset()
        {
           
                morehp = 0;
                hp = 0;
                elossa = false;
                targetting = false;
                Position = Vector2.Zero;
                Game1.MonsterLkm = 0;
                Tid = 0;
                dead = false;
                ghost = false;
          

        }

    }
}
