/*
 * Spawns ambient, weather and event particle emitters for the current level, runs up to three
 * timed monster spawners, and sets the three objective flags for the current level. Effects reads
 * shared level state (level, night, Victory, water, rainbow, revontuli, meteorite) and sends every
 * emitter to particleEngine[Game1.ParticlesLkm]. It can also destroy buildings, rewrite the
 * overlay grid and create nature objects. Waves uses the absolute game clock and the Days counter
 * to step through the Wave, Wave2 and Wave3 tables, placing each monster in slot Game1.MonsterLkm.
 * Objectives only raises flags from building, nature, monster and resource state; the one
 * exception is level 2's third flag, which is recomputed on every call. The rainbow, forest
 * firefly and swamp firefly timers share aika3, but their level and night conditions keep only one
 * of them active in any call.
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
    partial class Tilemap
    {
        /// <summary>
        /// Effect Particle Control
        /// </summary>
        public void Effects(Buildings buildings, Nature nature, ParticleEngine[] particleEngine, Random Rand, Input input)
        {

            //--------------------------------------------------------------
            // Ambient Fog Partikles
            //--------------------------------------------------------------
            if (!buildings.NoFogRes && level == 2)
            {
                // While fog has not been researched on level 2, each call adds 65 emitters in a
                // strip along the top of the screen, with x from 0 to 1269 and y from 0 to 49,
                // because Rand.Next excludes its upper bound.
                for (int i = 0; i < 65; i++)
                {
                    // a sets both components of the particle size, so each fog puff is square,
                    // from 2x2 to 6x6.
                    int a = Rand.Next(2, 7);
                    int b = Rand.Next(2, 7);
                    // The first argument is Rand.Next(60, 150) * 0.01, giving values from 0.60 to
                    // 1.49 in steps of 0.01. Alpha ranges from 55 to 254, so some puffs are nearly
                    // opaque.
                    particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(60, 150) * 0.01f, 0.3f, 0.01f, MathHelper.Pi,
                    new Vector2(Rand.Next(0, 1270), Rand.Next(0, 50)),
                    new Color(Rand.Next(0, 25), Rand.Next(0, 55), Rand.Next(0, 55), Rand.Next(55, 255)), Color.Black, new Vector2(a, a), Vector2.Zero, 0.3f, 2, false, 1f, true);
                }
            }
            //--------------------------------------------------------------
            // These rainbows on forest
            //--------------------------------------------------------------
            if (level == 1 && !night || level == 5 && !night)
            {
                // The rainbow is built one step at a time. Each step places four coloured emitters
                // (red, green, blue, magenta) at vertical offsets 0, -15, -25 and -45 from
                // RainBowX/RainBowY, with sizes shrinking from 10 to 7.
                if (rainbow)
                {
                    // raiz throttles the steps. After a step it is set to 0 and then raised to 1
                    // in the same call, so the next step comes four calls later, when raiz reaches
                    // 4. raini caps the arc at 50 steps (0 to 49).
                    if (raini < 50 && raiz > 3)
                    {
                        // All four bands share the fourth argument 4.94 + 0.05 * raini, which
                        // climbs from 4.94 at step 0 to 7.39 at step 49. This is what spreads the
                        // steps of one arc apart.
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(0f, 0f, 0f, (494 + raini * 5) * 0.01f,
                       new Vector2(RainBowX, RainBowY),
                       new Color(225, 0, 25, 35), Color.White, new Vector2(10f, 10f), new Vector2(10f, 10f), 30f, 3, false, 0f, true);

                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(0f, 0f, 0f, (494 + raini * 5) * 0.01f,
                      new Vector2(RainBowX, RainBowY - 15),
                      new Color(0, 225, 0, 35), Color.White, new Vector2(9f, 9f), new Vector2(9f, 9f), 30f, 3, false, 0f, true);

                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(0f, 0f, 0f, (494 + raini * 5) * 0.01f,
                       new Vector2(RainBowX, RainBowY - 25),
                       new Color(0, 0, 225, 35), Color.White, new Vector2(8f, 8f), new Vector2(8f, 8f), 30f, 3, false, 0f, true);

                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(0f, 0f, 0f, (494 + raini * 5) * 0.01f,
                       new Vector2(RainBowX, RainBowY - 45),
                       new Color(225, 0, 225, 35), Color.White, new Vector2(7f, 7f), new Vector2(7f, 7f), 30f, 3, false, 0f, true);
                        // Resetting raiz after the step starts the four-call wait again.
                        raini++;
                        raiz = 0;
                    }
                    if (raiz <= 3)
                        raiz++;
                    // Once aika is more than 30 past aika3, the arc restarts at step 0 at a new
                    // random anchor: x from 0 to 1199 and y from 100 to 999. Clearing the old
                    // particles is left to the engine.
                    if (aika > aika3 + 30f)
                    {
                        raini = 0;
                        RainBowX = Rand.Next(0, 1200);
                        RainBowY = Rand.Next(100, 1000);
                        aika3 = aika;
                    }
                }
            }

            //--------------------------------------------------------------
            // Fierflies on forest
            //--------------------------------------------------------------
            if (level == 1 && night && !Victory)
            {
                // Two passes per call, each emitting around four separate anchors (X2..X5,
                // Y2..Y5), give eight firefly emitters per call.
                for (int i = 0; i < 2; i++)
                {
                    int a = Rand.Next(1, 4);
                    // Anchors are rolled only when fireflyPos is false. Y2 draws from 0 to 1223,
                    // while Y3 to Y5 draw from 0 to 1023 and every X draws from 0 to 1223.
                    if (fireflyPos == false)
                    {
                        Y2 = Rand.Next(0, 1224);
                        Y3 = Rand.Next(0, 1024);
                        Y4 = Rand.Next(0, 1024);
                        Y5 = Rand.Next(0, 1024);
                        X2 = Rand.Next(0, 1224);
                        X3 = Rand.Next(0, 1224);
                        X4 = Rand.Next(0, 1224);
                        X5 = Rand.Next(0, 1224);
                        fireflyPos = true;
                    }

                    // Each firefly lands in a small box around its anchor. For X2 that box is
                    // about 75 to 89 pixels wide, because an extra Rand.Next(0, 15) widens the
                    // upper bound. Colour is yellow: high red and green, low blue.
                    particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(60, 100) * 0.01f, 0.3f, 0.01f, MathHelper.Pi,
                    new Vector2(Rand.Next(X2, X2 + 75 + Rand.Next(0, 15)), Rand.Next(Y2 - Rand.Next(0, 15), Y2 + 48) + Rand.Next(6, 15)),
                    new Color(Rand.Next(220, 255), Rand.Next(220, 255), Rand.Next(0, 50), Rand.Next(10, 150)), Color.Black, new Vector2(a, a), Vector2.Zero, 0.75f, 2, true, 1f, true);

                    particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(60, 100) * 0.01f, 0.3f, 0.01f, MathHelper.Pi,
                    new Vector2(Rand.Next(X3, X3 + 57), Rand.Next(Y3, Y3 + 50 + Rand.Next(0, 15))),
                    new Color(Rand.Next(220, 255), Rand.Next(220, 255), Rand.Next(0, 50), Rand.Next(10, 150)), Color.Black, new Vector2(a, a), Vector2.Zero, 0.75f, 2, true, 1f, true);

                    particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(60, 100) * 0.01f, 0.3f, 0.01f, MathHelper.Pi,
                    new Vector2(Rand.Next(X4 - 10, X4 + 60 + Rand.Next(0, 15)), Rand.Next(Y4 - 10, Y4 + 60)),
                    new Color(Rand.Next(220, 255), Rand.Next(220, 255), Rand.Next(0, 50), Rand.Next(10, 150)), Color.Black, new Vector2(a, a), Vector2.Zero, 0.75f, 2, true, 1f, true);

                    particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(60, 100) * 0.01f, 0.3f, 0.01f, MathHelper.Pi,
                    new Vector2(Rand.Next(X5 - 25, X5 + 32 + Rand.Next(0, 15)), Rand.Next(Y5, Y5 + 40)),
                    new Color(Rand.Next(220, 255), Rand.Next(220, 255), Rand.Next(0, 50), Rand.Next(10, 150)), Color.Black, new Vector2(a, a), Vector2.Zero, 0.75f, 2, true, 1f, true);

                    // After 2.75 units of aika, fireflyPos is cleared, so the next pass re-rolls
                    // the anchors. That pass can be the second iteration of this same call.
                    if (aika > aika3 + 2.75f)
                    {
                        aika3 = aika;
                        fireflyPos = false;
                    }
                }
            }
            else
            {
                // Clearing here whenever the forest-night branch is skipped means a return to
                // forest night always starts from fresh anchors. It also means fireflyPos is
                // always false when the swamp block below runs.
                fireflyPos = false;
            }
            //--------------------------------------------------------------
            // Fierflies on swamp
            //--------------------------------------------------------------
            if (level == 3 && night && !Victory)
            {
                // A single iteration, which keeps the swamp to at most one emitter per call.
                for (int i = 0; i < 1; i++)
                {
                    int a = Rand.Next(1, 4);
                    // b (2 to 19) and a (1 to 3) form a wide, flat particle size, used for both
                    // size vectors.
                    int b = Rand.Next(2, 20);
                    // Because of the clear in the else branch above, this is true on every level 3
                    // call, so X2 and Y2 are re-rolled each time: x from 0 to 1839, and y from
                    // -150 to -11, above the top edge.
                    if (fireflyPos == false)
                    {
                        Y2 = Rand.Next(-150, -10);
                        X2 = Rand.Next(0, 1840);
                        fireflyPos = true;
                    }
                    // One purple emitter at most every 0.2 units of aika. Clearing fireflyPos
                    // again keeps the next spawn at a new spot.
                    if (aika > aika3 + 0.2f)
                    {
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(600, 800) * 0.01f, 5, 0.01f, Rand.Next(195, 220) * 0.01f,
                            new Vector2(Rand.Next(X2, X2 + 50), Rand.Next(Y2, Y2 + 48) + Rand.Next(6, 15)),
                            new Color(Rand.Next(220, 255), Rand.Next(0, 20), Rand.Next(220, 255), Rand.Next(10, 150)), Color.Black, new Vector2(b, a), new Vector2(b, a), 4.75f, 1, false, 0.001f, true);
                        aika3 = aika;
                        fireflyPos = false;
                    }
                }
            }
            //--------------------------------------------------------------
            // Some water particles when its rainy
            //--------------------------------------------------------------

            if (water && level != 4 && level != 3 && level != 6 && !Victory)
            {
                // Rain adds four emitters per call. Each starts above the screen (RY from -150 to
                // -11) at RX from 0 to 1199, in blue tones with alpha from 50 to 124.
                for (int i = 0; i < 4; i++)
                {
                    //not in night and not in toxic wood
                    if (level == 1 && night || level == 2 && buildings.NoFogRes == false)
                        continue;
                    // The guard above skips all four drops during forest nights and on level 2
                    // while fog is unresearched, so no rain is drawn there.
                    int a = Rand.Next(1, 3);
                    int b = Rand.Next(2, 7);
                    RY = Rand.Next(-150, -10);
                    RX = Rand.Next(0, 1200);
                    particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(600, 800) * 0.01f, 5, 0.01f, Rand.Next(145, 165) * 0.01f,
                        new Vector2(Rand.Next(RX, RX + 50), Rand.Next(RY, RY + 48) + Rand.Next(6, 15)),
                        new Color(Rand.Next(0, 25), Rand.Next(0, 20), Rand.Next(200, 235), Rand.Next(50, 125)), Color.Black, new Vector2(b, a), new Vector2(b, a), 4.75f, 1, false, 0.001f, true);
                }
            }
            // Level 6 scatters four red emitters per call anywhere in roughly 0 to 1260 on both
            // axes. The first argument is a fixed 0.05, and the final flag is false, unlike the
            // rain.
            if (level == 6 && !Victory)
            {
                for (int i = 0; i < 4; i++)
                {
                    //not in night and not in toxic wood
                    if (level == 1 && night || level == 2 && buildings.NoFogRes == false)
                        continue;
                    int a = Rand.Next(1, 3);
                    int b = Rand.Next(2, 7);
                    RY = Rand.Next(0, 1200);
                    RX = Rand.Next(0, 1200);
                    particleEngine[Game1.ParticlesLkm].MakeEmmiter(0.05f,0f,0f, Rand.Next(145, 165) * 0.01f,
                        new Vector2(Rand.Next(RX, RX + 50), Rand.Next(RY, RY + 48) + Rand.Next(6, 15)),
                        new Color(Rand.Next(200, 235), Rand.Next(0, 20), Rand.Next(0, 65), Rand.Next(50, 125)), Color.Black, new Vector2(b, b), new Vector2(b, b), 4.75f, 2, false, 0.1f, false);
                }
            }
            //--------------------------------------------------------------
            // Revontuli
            //--------------------------------------------------------------
            if (level == 4 && !Victory)
            {
                // Level 4 draws white particles only while revontuli is set. Each call adds four,
                // starting above the top edge (SY from -100 to -11).
                if (revontuli)
                {
                     for (int i = 0; i < 4; i++)
                    {
                        int a = Rand.Next(2, 7);
                        int b = Rand.Next(2, 7);
                        SY = Rand.Next(-100, -10);
                        SX = Rand.Next(0, 1200);
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(300, 500) * 0.01f, 5, 0.01f, Rand.Next(145, 165) * 0.01f,
                            new Vector2(Rand.Next(SX, SX + 50), Rand.Next(SY, SY + 48) + Rand.Next(6, 15)),
                            new Color(Rand.Next(235, 255), Rand.Next(235, 255), Rand.Next(235, 255), Rand.Next(50, 175)), Color.Black, new Vector2(b,a), new Vector2(b, a), 5.75f, 2, false,0.001f, true);
                    }
                }
            }
            //--------------------------------------------------------------
            // Meteorite
            //--------------------------------------------------------------
            if (meteorite == true)
            {
                // The flag is cleared first, so one set of meteorite produces exactly one strike,
                // however long the block below takes.
                meteorite = false;
                // The start tile is 1 to 26 on each axis, and the strike covers a 12x12 tile block
                // from there. For example, start 20 covers tiles 20 to 31.
                int starty = Rand.Next(1, 27), startx = Rand.Next(1, 27);
                for (int y = starty; y < starty + 12; y++)
                {
                    for (int x = startx; x < startx + 12; x++)
                    {
                        // Tiles 17 to 23 on both axes (a 7x7 centre block) are left untouched: no
                        // damage, no overlay change and no particles.
                        if (!((y >= 17 && y <= 23) && (x >= 17 && x <= 23)))
                        {
                            //Remove buildings
                            for (int i = 0; i < 500; i++)
                            {
                                // Any live building slot among the first 500 whose tile matches is
                                // set to hp 0, except ids 18 and 26. More than one building on a
                                // tile is hit.
                                if (buildings.elossa[i] == true && buildings.id[i] != 18 && buildings.id[i] != 26 && buildings.TilePos[i].X == x && buildings.TilePos[i].Y == y)
                                {
                                    buildings.hp[i] = 0;
                                }
                            }
                            // Each struck tile gets an overlay value from one of three equally
                            // likely ranges: 0 to 4, 11 to 13, or 16 to 17. Only the first range
                            // can give 0.
                            int s = Rand.Next(0, 3);
                            if (s == 0)
                                overlay[y, x] = Rand.Next(0, 5);
                            if (s == 1)
                                overlay[y, x] = Rand.Next(11, 14);
                            if (s == 2)
                                overlay[y, x] = Rand.Next(16, 18);

                            // The tile is converted to its pixel centre with 32-pixel tiles. For
                            // example, tile x = 5 gives 5 * 32 + 16 = 176.
                            particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(5, 50) * 0.01f, 0.1f, 0.01f, 4.71f,
                            new Vector2(x * 32 + 16, y * 32 + 16),
                            new Color(Rand.Next(0, 55), Rand.Next(0, 255), Rand.Next(0, 55), Rand.Next(10, 125)), Color.White, new Vector2(25, 25), new Vector2(6, 6), 2.75f, 1, false, 0.001f, true);
                        }
                    }
                }
                // The second pass walks the same block and turns overlay values from 1 to 29 into
                // nature objects. It fills slots upward from Game1.NatureLkm and stops adding once
                // slot 1000 is reached. Value 0 tiles and the skipped centre create nothing, since
                // the centre tiles keep their earlier overlay values.
                int NatureI = Game1.NatureLkm;
                for (int y = starty; y < starty + 12; y++)
                {
                    for (int x = startx; x < startx + 12; x++)
                    {
                        int natureid = overlay[y, x];
                        if (natureid > 0 && natureid < 30 && NatureI < 1000)
                        {
                            nature.MakeObject(x, y, natureid, NatureI);
                            NatureI++;
                        }
                    }
                }
                // The advanced counter is written back so later objects don't reuse these slots.
                Game1.NatureLkm = NatureI;
            }
            //--------------------------------------------------------------
            // Rockets in win (1.time/secs)
            //--------------------------------------------------------------
            if (Victory)
            {
                // Each of the four rockets is a two-state cycle. When inactive, it launches at x
                // from 300 to 1199 and y from 800 to 1239, with a burst height 100 to 299 pixels
                // above the start.
                if (Rocket1elossa == false)
                {
                    RocketPos1 = new Vector2(Rand.Next(300, 1200), Rand.Next(800, 1240));
                    RocketLPos1.Y = RocketPos1.Y - Rand.Next(100, 300);
                    Rocket1elossa = true;
                }
                // The rocket climbs 3 pixels per call and drifts 0.045 right, leaving a dark
                // trail. For example, a start at 1000 with a target at 800 takes 67 calls, ending
                // at 799.
                if (RocketPos1.Y > RocketLPos1.Y)
                {
                    RocketPos1.Y -= 3f;
                    RocketPos1.X += 0.045f;
                    particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(50, 80) * 0.01f, 0.5f, 0.05f, Rand.Next(90, 224) * 0.01f,
                    RocketPos1,
                    new Color(Rand.Next(0, 55), Rand.Next(0, 55), Rand.Next(0, 55)), Color.White, new Vector2(3, 3), new Vector2(1, 1), 0.5f, 1, false,0f, true);
                }
                else if (Rocket1elossa == true)
                {
                    // On the first call after reaching the target, 100 emitters fire from the
                    // rocket's position with the fourth argument from 0 to 6.29, which covers a
                    // full circle. This burst is reddish.
                    for (int i = 0; i < 100; i++)
                    {
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(300, 800) * 0.01f, 1f, 0.5f, Rand.Next(0, 630) * 0.01f,
                        RocketPos1,
                        new Color(Rand.Next(200, 255), Rand.Next(0, 85), Rand.Next(0, 85)), Color.White, new Vector2(8, 8), new Vector2(1, 1), 2f, 2, false, 0f, true);
                    }
                    // Setting the rocket inactive makes the next call launch it again from a new
                    // spot, so rockets repeat for as long as Victory holds.
                    Rocket1elossa = false;
                }
                //----------------------------------------------
                if (Rocket2elossa == false)
                {
                    // Second rocket, same cycle. Its burst is yellow: high red and green.
                    RocketPos2 = new Vector2(Rand.Next(300, 1200), Rand.Next(800, 1240));
                    RocketLPos2.Y = RocketPos2.Y - Rand.Next(100, 300);
                    Rocket2elossa = true;
                }
                if (RocketPos2.Y > RocketLPos2.Y)
                {
                    RocketPos2.Y -= 3f;
                    RocketPos2.X += 0.045f;
                    particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(50, 80) * 0.01f, 0.5f, 0.05f, Rand.Next(90, 224) * 0.01f,
                    RocketPos2,
                    new Color(Rand.Next(0, 55), Rand.Next(0, 55), Rand.Next(0, 55)), Color.White, new Vector2(3, 3), new Vector2(1, 1), 0.5f, 1, false, 0f, true);
                }
                else if (Rocket2elossa == true)
                {
                    for (int i = 0; i < 100; i++)
                    {
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(300, 800) * 0.01f, 1f, 0.5f, Rand.Next(0, 630) * 0.01f,
                        RocketPos2,
                        new Color(Rand.Next(200, 255), Rand.Next(200, 255), Rand.Next(0, 85)), Color.White, new Vector2(8, 8), new Vector2(1, 1), 2f, 2, false, 0f, true);
                    }
                    Rocket2elossa = false;
                }
                //----------------------------------------------
                if (Rocket3elossa == false)
                {
                    // Third rocket, same cycle. Its burst is green.
                    RocketPos3 = new Vector2(Rand.Next(300, 1200), Rand.Next(800, 1240));
                    RocketLPos3.Y = RocketPos3.Y - Rand.Next(100, 300);
                    Rocket3elossa = true;
                }
                if (RocketPos3.Y > RocketLPos3.Y)
                {
                    RocketPos3.Y -= 3f;
                    RocketPos3.X += 0.045f;
                    particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(50, 80) * 0.01f, 0.5f, 0.05f, Rand.Next(90, 224) * 0.01f,
                    RocketPos3,
                    new Color(Rand.Next(0, 55), Rand.Next(0, 55), Rand.Next(0, 55)), Color.White, new Vector2(3, 3), new Vector2(1, 1), 0.5f, 1, false, 0f, true);
                }
                else if (Rocket3elossa == true)
                {
                    for (int i = 0; i < 100; i++)
                    {
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(300, 800) * 0.01f, 1f, 0.5f, Rand.Next(0, 630) * 0.01f,
                        RocketPos3,
                        new Color(Rand.Next(0,85), Rand.Next(200, 255), Rand.Next(0, 85)), Color.White, new Vector2(8, 8), new Vector2(1, 1), 2f, 2, false, 0f, true);
                    }
                    Rocket3elossa = false;
                }
                // --------------------------------------------
                if (Rocket4elossa == false)
                {
                    // Fourth rocket, same cycle. Its burst is magenta: high red and blue.
                    RocketPos4 = new Vector2(Rand.Next(300, 1200), Rand.Next(800, 1240));
                    RocketLPos4.Y = RocketPos4.Y - Rand.Next(100, 300);
                    Rocket4elossa = true;
                }
                if (RocketPos4.Y > RocketLPos4.Y)
                {
                    RocketPos4.Y -= 3f;
                    RocketPos4.X += 0.045f;
                    particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(50, 80) * 0.01f, 0.5f, 0.05f, Rand.Next(90, 224) * 0.01f,
                    RocketPos4,
                    new Color(Rand.Next(0, 55), Rand.Next(0, 55), Rand.Next(0, 55)), Color.White, new Vector2(3, 3), new Vector2(1, 1), 0.5f, 1, false, 0f, true);
                }
                else if (Rocket4elossa == true)
                {
                    for (int i = 0; i < 100; i++)
                    {
                        particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(300, 800) * 0.01f, 1f, 0.5f, Rand.Next(0, 630) * 0.01f,
                        RocketPos4,
                        new Color(Rand.Next(200, 255), Rand.Next(0, 85), Rand.Next(200, 255)), Color.White, new Vector2(8, 8), new Vector2(1, 1), 2f, 2, false, 0f, true);
                    }
                    Rocket4elossa = false;
                }
            }
        }
        //--------------------------------------------------------------
        // Wave structure
        //--------------------------------------------------------------
        /// <summary>
        /// Creates a wave
        /// </summary>
        public void Waves(Monster[] monster, AiRoad[] airoad, Astar[] astar, Random Rand, GameTime gameTime)
        {
            // The total game time, not the time since the last frame, serves as an absolute clock,
            // so each SpawnTime is a deadline in seconds.
            float ElapsedTime = (float)gameTime.TotalGameTime.TotalSeconds;

            // All three spawners and this start-up block run only while Days is above 0.
            if (Days > 0)
            {
                // onceinanight makes this block run once per wave start, since this method only
                // ever sets it to true.
                if (onceinanight == false)
                {
                    // WaveMsg is indexed by Days. A non-null entry is shown until 7.5 seconds from
                    // now.
                    if (WaveMsg[Days] != null)
                    {
                        DrawText = true;
                        TextShowTime = ElapsedTime + 7.5f;
                    }
                    else
                        DrawText = false;
                    onceinanight = true;
                    Sec30 = false;
                    // On medium, every one of the 100 monster slots gains morehp at each wave
                    // start: 10 normally, 25 on level 0. The bonus accumulates, so after three
                    // wave starts on level 1 each slot holds +30.
                    if(Game1.medium)
                        for (int i = 0; i < 100; i++ )
                        {
                            if (level != 0)
                                monster[i].morehp += 10f;
                            else
                                monster[i].morehp += 25f;
                        }
                    // On easy, only level 0 adds a bonus, 5 per wave start.
                    if (Game1.easy)
                        for (int i = 0; i < 100; i++)
                        {
                            if(level == 0)   
                                monster[i].morehp += 5f;
                        }
                    // The battle track starts at each wave start.
                    MediaPlayer.Play(Game1.Battle);
                }
            }
            //First Wave
            if (SpawnTime < ElapsedTime && nomorespawning == false && Days > 0)
            {
               // The new monster takes slot Game1.MonsterLkm, with its path helpers at the same
               // index plus 100. All three spawners share that slot counter.
               if (SpawnedMonsters < Wave[Days, id])
                {
                    // Types 10 to 19 start from the roaming spawn point; all other types start
                    // from SpawnPosition1.
                    if(id < 10 || id > 19)
                        monster[Game1.MonsterLkm].MakeMonster(id, Tid, SpawnPosition1, FinalTarget, airoad[Game1.MonsterLkm + 100], astar[Game1.MonsterLkm + 100], Rand);
                    else
                        monster[Game1.MonsterLkm].MakeMonster(id, Tid, SpawnPositionRoam1, FinalTarget, airoad[Game1.MonsterLkm + 100], astar[Game1.MonsterLkm + 100], Rand);
                    SpawnedMonsters++;
                    Wave1_ = true;
                }


                // Each spawn of a type with a non-zero count pushes the next one back by 1.0
                // second, or 0.68 seconds on level 0.
                if (Wave[Days, id] != 0)
                {
                    if (level != 0)
                        SpawnTime = ElapsedTime + 1.0f;
                    else
                        SpawnTime = ElapsedTime + 0.68f;
                }

                // When the count is reached, the next type starts. Setting SpawnTime to now lets
                // it start on the next call, because the test above is a strict less-than. For
                // example, a count of 2 spawns one monster, waits 1 second, spawns the second and
                // moves on. Types with count 0 are skipped at one per call.
                if (SpawnedMonsters == Wave[Days, id])
                {
                    id++;
                    SpawnedMonsters = 0;
                    SpawnTime = ElapsedTime;
                }
                // After type 25, id wraps to 0 and spawning stops until nomorespawning is cleared,
                // which this method never does. Wave1_ shows whether the spawner is still active.
                if (id > 25)
                {
                    id = 0;
                    nomorespawning = true;
                    Wave1_ = false;
                }
            }
            //Second wave
            if (SpawnTime2 < ElapsedTime && nomorespawning2 == false && Days > 0)
            {
                // Second spawner, same process, using its own fields Wave2, id2, Tid2, SpawnTime2
                // and FinalTarget2.
                if (SpawnedMonsters2 < Wave2[Days, id2])
                {
                    if(id2 < 10 || id2 > 19)
                        monster[Game1.MonsterLkm].MakeMonster(id2, Tid2, SpawnPosition2, FinalTarget2, airoad[Game1.MonsterLkm + 100], astar[Game1.MonsterLkm + 100], Rand);
                    else
                        monster[Game1.MonsterLkm].MakeMonster(id2, Tid2, SpawnPositionRoam2, FinalTarget2, airoad[Game1.MonsterLkm + 100], astar[Game1.MonsterLkm + 100], Rand);
                    SpawnedMonsters2++;
                    Wave2_ = true;
                }

                // Same spacing rule as the first spawner, for SpawnTime2.
                if (Wave2[Days, id2] != 0)
                {
                    if (level != 0)
                        SpawnTime2 = ElapsedTime + 1.0f;
                    else
                        SpawnTime2 = ElapsedTime + 0.68f;
                }

                // Same type advance as the first spawner: a count reached moves id2 on and allows
                // the next spawn on the following call.
                if (SpawnedMonsters2 == Wave2[Days, id2])
                {
                    id2++;
                    SpawnedMonsters2 = 0;
                    SpawnTime2 = ElapsedTime;
                }
                // After type 25 the second spawner stops, and Wave2_ is cleared.
                if (id2 > 25)
                {
                    id2 = 0;
                    nomorespawning2 = true;
                    Wave2_ = false;
                }
            }
            //Third wave
            if (SpawnTime3 < ElapsedTime && nomorespawning3 == false && Days > 0)
            {
                // Third spawner, same process, using Wave3, id3, Tid3, SpawnTime3 and
                // FinalTarget3.
                if (SpawnedMonsters3 < Wave3[Days, id3])
                {
                    if(id3 < 10 || id3 > 19)
                        monster[Game1.MonsterLkm].MakeMonster(id3, Tid3, SpawnPosition3, FinalTarget3, airoad[Game1.MonsterLkm + 100], astar[Game1.MonsterLkm + 100], Rand);
                    else
                        monster[Game1.MonsterLkm].MakeMonster(id3, Tid3, SpawnPositionRoam3, FinalTarget3, airoad[Game1.MonsterLkm + 100], astar[Game1.MonsterLkm + 100], Rand);
                    SpawnedMonsters3++;
                    Wave3_ = true;
                }


                // Same spacing rule, for SpawnTime3.
                if (Wave3[Days, id3] != 0)
                {
                    if (level != 0)
                        SpawnTime3 = ElapsedTime + 1.0f;
                    else
                        SpawnTime3 = ElapsedTime + 0.68f;
                }

                // Same type advance, for id3.
                if (SpawnedMonsters3 == Wave3[Days, id3])
                {
                    id3++;
                    SpawnedMonsters3 = 0;
                    SpawnTime3 = ElapsedTime;
                }

                // After type 25 the third spawner stops, and Wave3_ is cleared.
                if (id3 > 25)
                {
                    id3 = 0;
                    nomorespawning3 = true;
                    Wave3_ = false;
                }
            }
        }
        //--------------------------------------------------------------
        // Level Objelctives
        //--------------------------------------------------------------
        public void Objectives(Buildings buildings, Nature nature, Monster[] monster)
        {
            //Forest
            if (level == 1)
            {
                // Each level sets up to three flags. Apart from level 2's third objective, this
                // method only ever sets them to true, so once met they stay met.
                if (Days == 0)
                    Objective1_b = true;

                // Set once buildings reports crystalpathfound.
                if (buildings.crystalpathfound)
                    Objective2_b = true;

                // Checks only building slot 0 for being alive.
                if (buildings.elossa[0] == true)
                    Objective3_b = true;
            }
            //Toxic Forest
            if (level == 2)
            {
                // Needs both Days at 0 and a live building slot 0 in the same call.
                if (Days == 0 && buildings.elossa[0])
                    Objective1_b = true;

                // Met once the fog research flag NoFogRes is set.
                if (buildings.NoFogRes)
                    Objective2_b = true;

                // Recomputed on every call, so this flag falls back to false if any of wood, food,
                // rock or crystal drops below 200.
                if (Game1.wood >= 200 && Game1.food >= 200 && Game1.rock >= 200 && Game1.crystal >= 200)
                    Objective3_b = true;
                else
                    Objective3_b = false;
            }
            //Swamp
            if (level == 3)
            {
                // On the swamp, Days at 0 meets all three objectives at once.
                if (Days == 0)
                    Objective1_b = true;
                if (Days == 0)
                    Objective2_b = true;
                if (Days == 0)
                    Objective3_b = true;
            }
            //Cold Forest
            if (level == 4)
            {
                // Met when nature slots 43 and 44 are both not alive.
                if (nature.elossa[43] == false && nature.elossa[44] == false)
                    Objective1_b = true;

                // Objectives two and three on this level share the same test, a live building slot
                // 0.
                if (buildings.elossa[0])
                    Objective2_b = true;
                if (buildings.elossa[0])
                    Objective3_b = true;
            }
            //Dessert/Oasis
            if (level == 5)
            {
                // Days at 0 meets the first objective.
                if (Days == 0)
                    Objective1_b = true;

                // A live building slot 0 meets the second objective.
                if (buildings.elossa[0] == true)
                    Objective2_b = true;

                // A live building slot 5 meets the third objective.
                if (buildings.elossa[5] == true)
                    Objective3_b = true;
            }
            //Defend The Core
            if (level == 6)
            {
                // The first objective also needs a live building slot 0, while the other two need
                // only Days at 0.
                if (Days == 0 && buildings.elossa[0])
                    Objective1_b = true;
                if (Days == 0)
                    Objective2_b = true;
                if (Days == 0)
                    Objective3_b = true;
            }
            //Kill Everything
            if (level == 7)
            {
                // Checks only monster slot 0, and only while Days is above 0.
                if (Days > 0 && monster[0].elossa == false)
                    Objective1_b = true;
                // Days above 0 meets the other two objectives on this level.
                if (Days > 0)
                    Objective2_b = true;
                if (Days > 0)
                    Objective3_b = true;
            }
            // Level 0 uses the same tests as level 6.
            if (level == 0)
            {
                if (Days == 0 && buildings.elossa[0])
                    Objective1_b = true;
                if (Days == 0)
                    Objective2_b = true;
                if (Days == 0)
                    Objective3_b = true;
            }
        }
    }
}
