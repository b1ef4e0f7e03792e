/*
 * Puts the Tilemap's victory and defeat flags, objective flags, three timers, spawning state for
 * three waves, and fog and time flags back to their starting values. It then zeroes the three wave
 * grids so the map can be played again.
 */
using Microsoft.Xna.Framework;

namespace deadbuild
{
    partial class Tilemap
    {
        public void Reset()
        {
            Defeat = false;
            Victory = false;
            Objective1_b = false;
            Objective2_b = false;
            Objective3_b = false;
            once = false;
            Tid = 0;
            Tid2 = 0;
            Tid3 = 0;
            txtinfo = false;
            // Each of the three waves has a matching group to reset: a spawned count, an id, a
            // stop-spawning flag and a wave flag.
            SpawnedMonsters = 0;
            id = 0;
            nomorespawning = false;
            Wave1_ = false;
            onceinanight = false;
            SpawnedMonsters2 = 0;
            id2 = 0;            
            nomorespawning2 = false;
            Wave2_ = false;
            SpawnedMonsters3 = 0;
            id3 = 0;
            nomorespawning3 = false;
            Wave3_ = false;
            nofog = false;
            addtime = false;
            once99 = false;
            // Clears all 100 nights of the three wave grids.
            for (int a = 0; a < 100; a++)
            {
                // One pass zeroes second-index positions 0 to 29 in all three grids.
                for (int b = 0; b < 30; b++)
                {
                    Wave[a, b] = 0;
                    Wave2[a, b] = 0;
                    Wave3[a, b] = 0;  
                }
            }
        }
    }
}
