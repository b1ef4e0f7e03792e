/*
 * Checks that PerlinNoise stays in range, varies and is decided by its second argument, then
 * builds a random map from noise and checks its setup with the wave check shared from LevelTests.
 */
using System;
using Xunit;

namespace deadbuild.Tests
{
    public class RandomMapTests
    {
        [Fact]
        public void NoiseStaysInRangeVariesAndRepeatsItsSeed()
        {
            PerlinNoise a = new PerlinNoise(96, 7, new Random(1));
            PerlinNoise b = new PerlinNoise(96, 7, new Random(2));
            PerlinNoise c = new PerlinNoise(96, 8, new Random(1));
            Assert.True(a.ready);
            float min = 1, max = 0;
            bool same = true, other = true;
            for (int y = 0; y < 96; y++)
                for (int x = 0; x < 96; x++)
                {
                    min = Math.Min(min, a.noise[y, x]);
                    max = Math.Max(max, a.noise[y, x]);
                    // a and b differ only in the Random passed and must match everywhere, so the
                    // second argument alone decides the output; c differs only in that argument
                    // and must differ somewhere.
                    same &= a.noise[y, x] == b.noise[y, x];
                    other &= a.noise[y, x] == c.noise[y, x];
                }
            Assert.True(min >= 0 && max <= 1 && max - min > 0.2f);
            Assert.True(same);
            Assert.False(other);
        }

        [Fact]
        public void LevelRandomBuildsASurvivableMapFromTheNoise()
        {
            World w = new World();
            w.tilemap.Wave[40, 1] = 9;
            // Reset must clear a wave entry written before it.
            w.tilemap.Reset();
            Assert.Equal(0, w.tilemap.Wave[40, 1]);
            PerlinNoise noise = new PerlinNoise(480, 3, w.Rand);
            w.tilemap.LevelRandom(w.nature, w.buildings, w.villager, w.astar, w.airoad, w.gameTime, w.Rand, w.monster, w.critter, noise);
            Assert.Equal(0, w.tilemap.level);
            Assert.Equal(49, w.tilemap.Days);
            Assert.True(w.buildings.elossa[0] && w.buildings.id[0] == 18);
            Assert.InRange(w.buildings.TilePos[0].X, 17, 22);
            Assert.InRange(w.buildings.TilePos[0].Y, 17, 22);
            Assert.Equal(w.tilemap.heroid, w.villager[0].id);
            Assert.True(w.tilemap.Wave[49, 1] > 0);
            LevelTests.AssertWavesReachTheirTargets(w);
        }
    }
}
