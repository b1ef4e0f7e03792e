/*
 * Tests projectile and tower combat through a World that holds the tilemap, the units, the
 * projectile pool and the buildings. Zombie fills the next monster slot with a monster that stands
 * still. Fly updates every projectile slot for 200 frames, 1/60 s apart, while Step advances the
 * whole world.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace deadbuild.Tests
{
    public class CombatTests
    {
        static World Field()
        {
            World w = new World();
            w.tilemap.DayTime = 1000;
            w.tilemap.Days = 5;
            return w;
        }

        static void Fly(World w, double from)
        {
            for (int i = 0; i < 200; i++)
            {
                w.At(from + i / 60.0);
                for (int k = 0; k < 200; k++) w.kudit[k].Update(w.monster, w.villager, w.Rand, w.particleEngine, w.buildings, w.gameTime);
            }
        }

        static Monster Zombie(World w, int type, Vector2 pos)
        {
            Monster m = w.monster[Game1.MonsterLkm];
            m.MakeMonster(type, 0, pos, pos, w.airoad[100 + Game1.MonsterLkm], w.astar[100 + Game1.MonsterLkm], w.Rand);
            // A shot hits once its position enters Rect, so Rect is set here, with its top-left at
            // pos, for a monster that has not moved yet.
            m.Rect = new Rectangle((int)pos.X, (int)pos.Y, m.width, m.height);
            return m;
        }

        [Fact]
        public void FinishedTowerShootsAMonsterInRangeDown()
        {
            World w = Field();
            w.buildings.MakeBuilding(6, new Vector2(10 * 32, 10 * 32), true, false, Game1.color);
            Monster m = Zombie(w, 1, new Vector2(12 * 32, 10 * 32));
            float hp = m.hp;
            for (int t = 0; t < 120; t++) w.Step(20 + t / 60f);
            Assert.True(m.hp < hp);
        }

        [Fact]
        public void ArmourStopsItsShareOfTheDamageThatDoesNotPenetrate()
        {
            World w = Field();
            Monster plain = Zombie(w, 1, new Vector2(100, 100));
            Monster armored = Zombie(w, 3, new Vector2(300, 100));
            w.kudit[0].MakeKuti(6, 0, 10, 0, 5, new Vector2(90, 110), plain.Position, 2, 1, 0, 1);
            w.kudit[1].MakeKuti(6, 1, 10, 0, 5, new Vector2(290, 110), armored.Position, 2, 1, 0, 1);
            // With no penetration, the armored shot does 10 * (1 - armor/100), and the 65-pen shot
            // does 6.5 + 3.5 * (1 - armor/100). A total of 6.5 holds only if type 3's armor is 100
            // or more, so only the penetrating part gets through.
            w.kudit[2].MakeKuti(7, 1, 10, 65, 5, new Vector2(290, 110), armored.Position, 2, 1, 0, 1);
            Fly(w, 20);
            Assert.Equal(plain.maxhp - 10, plain.hp, 3);
            Assert.Equal(armored.maxhp - 6.5f, armored.hp, 3);
            w.buildings.TrueDamRes = true;
            w.kudit[3].MakeKuti(6, 1, 10, 0, 5, new Vector2(290, 110), armored.Position, 2, 1, 0, 1);
            Fly(w, 30);
            Assert.Equal(armored.maxhp - 6.5f - 2.5f, armored.hp, 3);
        }

        [Fact]
        public void FireSplashesOnANeighbourAndIceSlowsUntilItWearsOff()
        {
            World w = Field();
            Monster a = Zombie(w, 1, new Vector2(100, 100));
            Monster b = Zombie(w, 1, new Vector2(120, 100));
            Monster far = Zombie(w, 1, new Vector2(400, 100));
            // Fire at level 1 splashes within 32 + 16 = 48 px of a, so b, 20 px away, is hit and
            // far, 300 px away, is not.
            w.kudit[0].MakeKuti(1, 0, 10, 0, 5, new Vector2(90, 110), a.Position, 2, 1, 0, 1);
            Fly(w, 20);
            Assert.True(b.hp < b.maxhp);
            Assert.Equal(far.maxhp, far.hp);

            // Ice at level 1 on slot 2 slows the target until 2 s after the hit, which lands near
            // t = 30, so t = 40 is past the slow.
            w.kudit[1].MakeKuti(2, 2, 1, 0, 5, new Vector2(390, 110), far.Position, 2, 1, 0, 1);
            Fly(w, 30);
            Assert.True(far.speed < far.normalspeed);
            w.Step(40);
            Assert.Equal(far.normalspeed, far.speed);
        }

        [Fact]
        public void ZombieShotTakesVillagerHpAndHeroKillsCount()
        {
            World w = Field();
            Villager v = w.villager[0];
            v.MakeVillager(1, new Vector2(200, 200), new Vector2(200, 200), false, w.astar[0]);
            v.Rect = new Rectangle(200, 200, 24, 32);
            // At 0.95 px a frame, the spit covers the roughly 62 px to the villager's centre in
            // about 66 frames, within Fly's 200.
            w.kudit[0].MakeKuti(8, 0, 30, 0, 0.95f, new Vector2(150, 210), v.Position, 2, 2, 3, 1);
            Fly(w, 20);
            Assert.Equal(v.maxhp - 30, v.hp);

            Monster m = Zombie(w, 1, new Vector2(100, 100));
            m.hp = 5;
            // Even against full armour, 75% of 20 gets through, which is more than the 5 hp left,
            // so the hero's shot (shooter 1) kills.
            w.kudit[1].MakeKuti(5, 0, 20, 75, 5, new Vector2(90, 110), m.Position, 1, 1, 0, 1);
            Fly(w, 30);
            Assert.Equal(1, Game1.herokills);
        }

        [Fact]
        public void WalledInWalkerGoesToTheNearestTileAndHitsTheBuildingThereOnceASecond()
        {
            World w = Field();
            for (int k = 8; k <= 14; k++)
                w.tilemap.overlay[8, k] = w.tilemap.overlay[14, k] = w.tilemap.overlay[k, 8] = w.tilemap.overlay[k, 14] = 30;
            // A ring of overlay 30 on rows and columns 8-14, with its one gap at row 11, column
            // 14, where building 14 stands, so the walker has no open way out to column 30.
            w.tilemap.overlay[11, 14] = 0;
            w.buildings.MakeBuilding(14, new Vector2(14 * 32, 11 * 32), true, false, Game1.color);
            Monster m = w.monster[0];
            m.MakeMonster(16, 0, new Vector2(10 * 32, 11 * 32), new Vector2(30 * 32, 11 * 32), w.airoad[100], w.astar[100], w.Rand);
            for (int t = 0; t < 300; t++)
            {
                w.Step(20 + t / 60f);
                // It gives up on its second frame and heads for the tile it chose on its third.
                if (t == 2) Assert.True(m.Position.X > 10 * 32);
            }
            Assert.Equal(new Vector2(13, 11), m.TilePosition);
            Assert.True(w.buildings.elossa[0] && w.buildings.hp[0] < w.buildings.maxhp[0]);
        }

        [Fact]
        public void ShotAtAGoneTargetDoesNothingAndSlotsWrap()
        {
            World w = Field();
            Monster m = Zombie(w, 1, new Vector2(100, 100));
            Game1.KutiLkm = 199;
            w.kudit[199].MakeKuti(6, 0, 10, 0, 5, new Vector2(90, 110), m.Position, 2, 1, 0, 1);
            Assert.Equal(0, Game1.KutiLkm);
            // The target is gone before the shot's first update, so the shot ends without changing
            // its hp.
            m.hp = 0;
            m.elossa = false;
            Fly(w, 20);
            Assert.False(w.kudit[199].elossa);
            Assert.Equal(0, m.hp);
        }
    }
}
