using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace deadbuild
{
    /// <summary>
    /// One projectile per instance; Game1 keeps a pool of 200 and Game1.KutiLkm points at the next
    /// slot to use. side 1 flies at monster[target], side 2 at villager[target]. Type is the
    /// tower's building id (1 fire, 2 ice, 3 holy, 6 arrow, 7 gun), a hero's shot (1, 4, 5) or a
    /// zombie's spit (8), and picks the 16 px cell of the kudit sheet.
    /// </summary>
    class Kudit
    {
        public bool elossa;
        public Vector2 Position;
        int type, target, shooter, side, level;
        float damage, armorpen, speed, rot;

        public Kudit()
        {
        }
        public void MakeKuti(int type, int target, float damage, float armorpen, float speed, Vector2 start, Vector2 targetPos, int shooter, int side, int effect, int level)
        {
            elossa = true;
            this.type = type;
            this.target = target;
            this.damage = damage;
            this.armorpen = armorpen;
            this.speed = speed;
            this.shooter = shooter;
            this.side = side;
            this.level = level;
            Position = start;
            rot = (float)Math.Atan2(targetPos.Y - start.Y, targetPos.X - start.X);
            Game1.KutiLkm++;
            if (Game1.KutiLkm > 199)
                Game1.KutiLkm = 0;
        }
        /// <summary>
        /// armorpen percent of the damage goes through; armor percent (at most 100) of the rest is
        /// stopped.
        /// </summary>
        float Hit(float armor)
        {
            float pen = MathHelper.Clamp(armorpen, 0, 100) / 100f;
            return damage * pen + damage * (1 - pen) * (1 - MathHelper.Clamp(armor, 0, 100) / 100f);
        }
        public void Update(Monster[] monster, Villager[] villager, Random Rand, ParticleEngine[] particleEngine, Buildings buildings, GameTime gameTime)
        {
            if (!elossa)
                return;
            Rectangle rect = side == 1 ? monster[target].Rect : villager[target].Rect;
            // A target that died or vanished first ends the shot without effect.
            if (side == 1 && !monster[target].elossa || side == 2 && !villager[target].elossa)
            {
                elossa = false;
                return;
            }
            Vector2 d = new Vector2(rect.Center.X, rect.Center.Y) - Position;
            rot = (float)Math.Atan2(d.Y, d.X);
            if (d.Length() > speed)
                Position += Vector2.Normalize(d) * speed;
            else
                Position += d;
            if (!rect.Contains((int)Position.X, (int)Position.Y))
                return;
            elossa = false;
            if (side == 1)
            {
                monster[target].hp -= Hit(monster[target].armor);
                // Tower shots get the Ignite research's true damage on top, past any armour.
                if (shooter == 2 && buildings.TrueDamRes) monster[target].hp -= 2.5f;
                if (shooter == 1 && monster[target].hp <= 0) Game1.herokills++;
                // Fire splashes on every other live monster near the hit.
                if (type == 1)
                    for (int i = 0; i < 100; i++)
                        if (i != target && monster[i].elossa && (monster[i].Position - monster[target].Position).Length() < 32 + 16 * level)
                            monster[i].hp -= Hit(monster[i].armor);
                // Ice halves the speed until slow, in game seconds, has passed.
                if (type == 2)
                {
                    monster[target].speed = monster[target].normalspeed / 2;
                    monster[target].slow = (float)gameTime.TotalGameTime.TotalSeconds + 1 + level;
                }
            }
            else
                villager[target].hp = Math.Max(0, villager[target].hp - (int)Hit(villager[target].armor));
            if (Game1.soundeffects)
            {
                if (shooter == 1) Game1.hitH.Play(Game1.volume_s, 0f, 0f);
                else
                {
                    int roll = Rand.Next(1, 4);
                    if (roll == 1) Game1.hit1.Play(Game1.volume_s, 0f, 0f);
                    if (roll == 2) Game1.hit2.Play(Game1.volume_s, 0f, 0f);
                    if (roll == 3) Game1.hit3.Play(Game1.volume_s, 0f, 0f);
                }
            }
            for (int i = 0; i < 5; i++)
                particleEngine[Game1.ParticlesLkm].MakeEmmiter(Rand.Next(5, 20) * 0.1f, 0, 0.1f, Rand.Next(0, 613) * 0.01f, Position, type == 2 ? Color.LightBlue : type == 8 ? Color.DarkGreen : Color.OrangeRed, Color.White, new Vector2(3, 3), new Vector2(1, 1), 0.5f, 1, false, 0, true);
        }
        public void Draw(SpriteBatch spriteBatch, Texture2D ammos, SpriteFont Arial)
        {
            if (elossa)
                spriteBatch.Draw(ammos, new Rectangle((int)Position.X, (int)Position.Y, 16, 16), new Rectangle((type - 1) * 16, 0, 16, 16), Color.White, rot, new Vector2(8, 8), SpriteEffects.None, 0);
        }
        public void Reset()
        {
            elossa = false;
            Game1.KutiLkm = 0;
        }
    }
}
