/*
 * Builds the game's objects without a window and runs them as the tests need. The constructor sets
 * Game1 statics and fills fixed-size slot arrays, Reset clears them before a map, Step runs one
 * update and RoadPath probes AiRoad alone. Slots pair by index: villager i uses astar[i] and
 * airoad[i], monster i uses slot i + 100 of both, and buildings use airoad[200].
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace deadbuild.Tests
{
    /// <summary>
    /// The game's objects as Game1.Initialize makes them and reset as Game1 does before a map.
    /// </summary>
    class World
    {
        public Random Rand = new Random(1);
        public Input input = new Input();
        public Makeroll makeroll = new Makeroll();
        public Tilemap tilemap;
        public Nature nature = new Nature();
        public Buildings buildings = new Buildings();
        public Villager[] villager = new Villager[100];
        public Monster[] monster = new Monster[100];
        public Astar[] astar = new Astar[500];
        public AiRoad[] airoad = new AiRoad[201];
        public Kudit[] kudit = new Kudit[200];
        public Critter[] critter = new Critter[20];
        public ParticleEngine[] particleEngine = new ParticleEngine[1500];
        /// <summary>
        /// Starts at 10 seconds total with 1/60 second elapsed, the same frame length At uses.
        /// </summary>
        public GameTime gameTime = new GameTime(TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(1 / 60.0));

        public World()
        {
            Game1.color = Color.OrangeRed;
            Game1.Randz = new Random(2);
            Game1.soundeffects = false;
            Game1.MaxParticlesLkm = 1450;
            Game1.easy = false;
            Game1.medium = true;
            // heroid is fixed at 5 so level tests can compare villager slot 0 against it.
            tilemap = new Tilemap(Rand) { heroid = 5 };
            for (int i = 0; i < 100; i++) { villager[i] = new Villager(); monster[i] = new Monster(); }
            for (int i = 0; i < 500; i++) astar[i] = new Astar();
            for (int i = 0; i < 201; i++) airoad[i] = new AiRoad();
            for (int i = 0; i < 200; i++) kudit[i] = new Kudit();
            for (int i = 0; i < 20; i++) critter[i] = new Critter();
            for (int i = 0; i < 1500; i++) particleEngine[i] = new ParticleEngine();
            // Running Reset here makes a new World start like a reused one after Reset.
            Reset();
        }

        /// <summary>
        /// The slots reset as Game1 resets them before a map.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < 100; i++) { villager[i].Reset(); monster[i].Reset(); }
            for (int i = 0; i < 200; i++) kudit[i].Reset();
            nature.Reset();
            buildings.Reset();
            tilemap.Reset();
        }

        public GameTime At(double seconds)
        {
            // Replaces the stored gameTime, which monsters and kudit read, while Step passes the
            // float time directly to buildings, villagers and the map.
            return gameTime = new GameTime(TimeSpan.FromSeconds(seconds), TimeSpan.FromSeconds(1 / 60.0));
        }

        /// <summary>
        /// One game update of the map, buildings, units and projectiles, in Game1.Update's order.
        /// </summary>
        public void Step(float time)
        {
            At(time);
            // Objectives runs first, so it sees what the previous step changed.
            tilemap.Objectives(buildings, nature, monster);
            buildings.Update(input, makeroll, tilemap, monster, kudit, villager, airoad[200], astar, particleEngine, time, Rand);
            for (int i = 0; i < 100; i++)
            {
                villager[i].Update(input, astar[i], airoad[i], tilemap, nature, buildings, monster, time, kudit, particleEngine, Rand);
                monster[i].Update(input, buildings, nature, airoad[i + 100], astar[i + 100], tilemap, Rand, gameTime, particleEngine, villager, monster, kudit);
            }
            for (int i = 0; i < 200; i++) kudit[i].Update(monster, villager, Rand, particleEngine, buildings, gameTime);
            tilemap.UpdateMap(buildings, villager, monster, input, time, Rand, new Camera());
        }

        /// <summary>
        /// Whether AiRoad, as road-walking monsters use it, finds a road from one pixel point to another.
        /// </summary>
        public bool RoadPath(Vector2 from, Vector2 to)
        {
            AiRoad road = new AiRoad();
            for (int i = 0; i < 100 && !road.goal; i++)
                road.Update((int)(from.X + 16) / 32, (int)(from.Y + 16) / 32, (int)from.X, (int)from.Y, (int)to.X / 32, (int)to.Y / 32, 0, false, tilemap);
            return road.goal;
        }
    }
}
