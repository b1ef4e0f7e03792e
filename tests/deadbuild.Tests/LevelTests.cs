/*
 * Loads each built-in map into a World, checks its starting layout and waves, and steps the game
 * to test win, loss and objective rules. Load builds a new World or resets a given one, sets
 * Game1.level and runs that level's builder, 99 being the tutorial. AssertWavesReachTheirTargets,
 * also used by RandomMapTests, asks World.RoadPath whether each spawn that sends road walkers
 * reaches its target.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace deadbuild.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// Passing an existing World calls its Reset instead of building a new one, so one map can
        /// be loaded over another in the same objects; a level with no branch runs no builder.
        /// </summary>
        static World Load(int level, World w = null)
        {
            if (w == null) w = new World(); else w.Reset();
            Game1.level = level;
            if (level == 1) w.tilemap.Level1(w.nature, w.buildings, w.villager, w.astar, w.critter, w.gameTime, w.Rand);
            if (level == 2) w.tilemap.Level2(w.nature, w.buildings, w.villager, w.astar, w.critter, w.gameTime, w.Rand);
            if (level == 3) w.tilemap.Level3(w.nature, w.buildings, w.villager, w.astar, w.critter, w.gameTime, w.Rand);
            if (level == 4) w.tilemap.Level4(w.nature, w.buildings, w.villager, w.astar, w.critter, w.gameTime, w.Rand);
            if (level == 5) w.tilemap.Level5(w.nature, w.buildings, w.villager, w.astar, w.critter, w.gameTime, w.Rand);
            if (level == 6) w.tilemap.Level6(w.nature, w.buildings, w.villager, w.astar, w.critter, w.gameTime, w.Rand);
            if (level == 7) w.tilemap.Level7(w.nature, w.buildings, w.villager, w.astar, w.airoad, w.gameTime, w.Rand, w.monster);
            if (level == 99) w.tilemap.Tutorial_Level(w.nature, w.buildings, w.villager, w.astar, w.airoad, w.gameTime, w.Rand, w.monster);
            return w;
        }

        /// <summary>
        /// Every fixed spawn point that sends road walkers (types 1-6) on some night has a road to its target.
        /// </summary>
        internal static void AssertWavesReachTheirTargets(World w)
        {
            Tilemap t = w.tilemap;
            // The three wave tables pair by index with the three spawn positions and targets, so k
            // picks one spawn's schedule, start point and goal.
            int[][,] waves = { t.Wave, t.Wave2, t.Wave3 };
            Vector2[] spawn = { t.SpawnPosition1, t.SpawnPosition2, t.SpawnPosition3 };
            Vector2[] target = { t.FinalTarget, t.FinalTarget2, t.FinalTarget3 };
            int total = 0;
            for (int k = 0; k < 3; k++)
            {
                bool walkers = false;
                for (int d = 1; d <= t.Days; d++)
                    for (int type = 0; type < 26; type++)
                    {
                        total += waves[k][d, type];
                        // Only types 1 to 6 call for a road check; entries of other types still
                        // add to total.
                        if (type >= 1 && type <= 6 && waves[k][d, type] > 0) walkers = true;
                    }
                if (walkers) Assert.True(w.RoadPath(spawn[k], target[k]), "wave " + (k + 1) + " has no road to its target");
            }
            // Fails a map whose three tables are all zero, which would otherwise pass with no road
            // checks at all.
            Assert.True(total > 0);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        [InlineData(7)]
        public void LevelLaysOutHqHeroWavesAndRoads(int level)
        {
            World w = Load(level);
            Assert.Equal(level, w.tilemap.level);
            Assert.True(w.tilemap.Days > 0);
            // Slot 0 holds a building with id 18 in the player colour, which World sets to
            // OrangeRed.
            Assert.True(w.buildings.elossa[0] && w.buildings.id[0] == 18 && w.buildings.color[0] == Game1.color);
            Assert.Equal(26, w.buildings.id[4]);
            Assert.True(w.villager[0].elossa);
            // Villager slot 0 carries heroid, which World fixes at 5.
            Assert.Equal(w.tilemap.heroid, w.villager[0].id);
            Assert.True(w.villager[1].elossa && w.villager[1].id == 1);
            AssertWavesReachTheirTargets(w);
            w.Step(10);
            Assert.False(w.tilemap.Defeat || w.tilemap.Victory);
        }

        [Fact]
        public void Level1CrystalPathFoundOnceARoadJoinsMineAndHq()
        {
            World w = Load(1);
            for (int t = 11; t < 15; t++) w.Step(t);
            Assert.False(w.buildings.crystalpathfound);
            Vector2 mine = w.buildings.TilePos[4];
            // Writes overlay value 50 down the column left of the mine, from the mine's row to row
            // 20; a mine at row 12 gets rows 12 to 20, nine tiles.
            for (int y = (int)mine.Y; y <= 20; y++) w.tilemap.overlay[y, (int)mine.X - 1] = 50;
            for (int t = 15; t < 40 && !w.buildings.crystalpathfound; t++) w.Step(t);
            Assert.True(w.buildings.crystalpathfound);
            // Step calls Objectives before any update, so a flag set during one step is only read
            // by Objectives on the next.
            w.Step(41);
            Assert.True(w.tilemap.Objective2_b);
        }

        [Fact]
        public void Level4LandslideClearedMeetsObjective1()
        {
            World w = Load(4);
            Assert.True(w.nature.id[43] >= 16 && w.nature.id[43] <= 20 && w.nature.id[44] >= 16 && w.nature.id[44] <= 20);
            w.Step(11);
            Assert.False(w.tilemap.Objective1_b);
            // Step never updates nature, so nature.Update is called directly after zeroing rock on
            // both slots, and the next step's Objectives sees them cleared.
            w.nature.rock[43] = w.nature.rock[44] = 0;
            w.nature.Update(w.input, w.tilemap, w.villager);
            w.Step(12);
            Assert.True(w.tilemap.Objective1_b);
        }

        [Fact]
        public void Level5ElvenHqFallingIsDefeatOnceAndNotAfterVictory()
        {
            World w = Load(5);
            Assert.True(w.buildings.id[5] == 22 && w.buildings.color[5] == Color.MediumPurple);
            w.buildings.hp[5] = 0;
            w.Step(11);
            Assert.True(w.tilemap.Defeat);

            w = Load(5);
            w.tilemap.Victory = true;
            w.buildings.hp[5] = 0;
            w.Step(11);
            Assert.False(w.tilemap.Defeat);
        }

        [Fact]
        public void Level7KillingTheOvermindIsVictoryEvenWithoutHq()
        {
            World w = Load(7);
            Assert.True(w.monster[0].elossa && w.monster[0].id == 22);
            w.buildings.hp[0] = 0;
            w.Step(11);
            Assert.False(w.tilemap.Defeat);
            w.monster[0].hp = 0;
            w.Step(12);
            w.Step(13);
            Assert.True(w.tilemap.Objective1_b && w.tilemap.Victory);
        }

        [Fact]
        public void TutorialLaysOutTheWayAndHandsTheVillageOver()
        {
            World w = Load(99);
            Assert.True(Game1.lockcamera);
            Assert.Equal(99, w.tilemap.level);
            // With 32-pixel tiles the hero starts above pixel row 160, in the top five rows, in
            // tile column 19.
            Assert.True(w.villager[0].Position.Y < 5 * 32 && (int)w.villager[0].Position.X / 32 == 19);
            Assert.True(w.monster[0].elossa);
            Assert.InRange((int)w.monster[0].Position.Y / 32, 24, 25);
            // Building slot 0 starts in a colour other than the player's and takes the player's
            // once Objective1_b is met.
            Assert.True(w.buildings.id[0] == 18 && w.buildings.color[0] != Game1.color);
            AssertWavesReachTheirTargets(w);
            w.Step(11);
            Assert.False(w.tilemap.Objective1_b);
            // Moves the hero to tile (17, 28) and sets astar[0]'s PlayerX2 and PlayerY2 to the
            // same pixel point.
            w.villager[0].Position = new Vector2(17 * 32, 28 * 32);
            w.astar[0].PlayerX2 = 17 * 32;
            w.astar[0].PlayerY2 = 28 * 32;
            w.Step(12);
            Assert.True(w.tilemap.Objective1_b);
            Assert.Equal(Game1.color, w.buildings.color[0]);
            for (int i = 1; i <= 3; i++) Assert.Equal(Game1.color, w.villager[i].color);
        }

        [Fact]
        public void MapAfterTheTutorialIsNotCameraLocked()
        {
            Load(99);
            Load(1);
            Assert.False(Game1.lockcamera);
        }

        [Fact]
        public void TutorialAfterABiggerVillageCountsOnlyItsOwnVillagers()
        {
            World w = Load(6);
            Load(99, w);
            w.Step(11);
            Assert.False(w.tilemap.Objective2_b);
        }
        [Fact]
        public void VillagerSentToATreeBringsWoodHome()
        {
            World w = Load(1);
            float wood = Game1.wood;
            Vector2 tree = Vector2.Zero;
            float best = 1e9f;
            // Finds the nearest nature slot with id 1 to 9; distances are in tiles, since Pos
            // times 32 gives the pixel target.
            for (int i = 0; i < Game1.NatureLkm; i++)
            {
                float d = (w.nature.Pos[i] - w.villager[1].Position / 32).Length();
                if (w.nature.id[i] >= 1 && w.nature.id[i] <= 9 && d < best) { best = d; tree = w.nature.Pos[i] * 32; }
            }
            w.villager[1].Target = tree;
            w.villager[1].move = true;
            // Up to 6000 frames of 1/60 second from 10 seconds, 100 seconds of game time, stopping
            // once Game1.wood rises.
            for (int f = 0; f < 6000 && Game1.wood <= wood; f++) w.Step(10 + f / 60f);
            Assert.True(Game1.wood > wood);

            // A one-tile log (id 10) cut below 90 wood leaves the tile under it alone.
            int log = Game1.NatureLkm++;
            w.nature.MakeObject(2, 2, 10, log);
            // overlay is indexed [row, column], so [3, 2] is the tile under the log at (2, 2);
            // clearing it first lets the assert see only Update's effect.
            w.tilemap.overlay[3, 2] = 0;
            w.nature.wood[log] = 80;
            w.nature.Update(w.input, w.tilemap, w.villager);
            Assert.Equal(0, w.tilemap.overlay[3, 2]);
        }
    }
}
