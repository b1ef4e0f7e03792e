/*
 * Fills a size x size grid with four-octave gradient noise in 0..1, built from a permutation table
 * shuffled by a generator seeded with seed, so one seed always gives one map. All the work happens
 * in the constructor: it shuffles and doubles the table, sums the octaves of Noise for each cell,
 * remaps and clamps the sum, then raises ready.
 */
using System;

namespace deadbuild
{
    /// <summary>
    /// Gradient (Perlin) noise over a size x size grid, four octaves, values 0..1 in noise[y, x].
    /// Made on the worker thread from its own Random(seed); ready is set last.
    /// </summary>
    class PerlinNoise
    {
        public float[,] noise;
        public bool ready;
        /// <summary>
        /// Holds a shuffle of 0..255 twice over, so the nested lookups in Noise, which reach up to
        /// p[255 + 255 + 1], stay inside the array.
        /// </summary>
        int[] p = new int[512];

        public PerlinNoise(int size, int seed, Random rand)
        {
            Random r = new Random(seed);
            for (int i = 0; i < 256; i++) p[i] = i;
            // Fisher-Yates shuffle, driven only by the seeded generator r.
            for (int i = 255; i > 0; i--)
            {
                int j = r.Next(i + 1), t = p[i];
                p[i] = p[j];
                p[j] = t;
            }
            for (int i = 0; i < 256; i++) p[i + 256] = p[i];
            noise = new float[size, size];
            for (int y = 0; y < size; y++)
                for (int x = 0; x < size; x++)
                {
                    // The first octave has one lattice step per 120 cells; each later octave
                    // doubles the frequency and halves the weight. Dividing by sum (1 + 0.5 + 0.25
                    // + 0.125 = 1.875) keeps the blend on a single octave's scale.
                    float v = 0, amp = 1, freq = 1 / 120f, sum = 0;
                    for (int o = 0; o < 4; o++)
                    {
                        v += Noise(x * freq, y * freq) * amp;
                        sum += amp;
                        amp /= 2;
                        freq *= 2;
                    }
                    noise[y, x] = Math.Clamp((v / sum + 1) / 2, 0f, 1f);
                }
            ready = true;
        }
        static float Fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
        static float Lerp(float a, float b, float t) { return a + t * (b - a); }
        /// <summary>
        /// The hash's two low bits pick the signs, giving one of four diagonal gradients dotted
        /// with the offset.
        /// </summary>
        static float Grad(int h, float x, float y) { return ((h & 1) == 0 ? x : -x) + ((h & 2) == 0 ? y : -y); }
        float Noise(float x, float y)
        {
            // Masking with 255 wraps the lattice, so any coordinate maps into the table.
            int X = (int)Math.Floor(x) & 255, Y = (int)Math.Floor(y) & 255;
            x -= (float)Math.Floor(x);
            y -= (float)Math.Floor(y);
            float u = Fade(x), v = Fade(y);
            return Lerp(Lerp(Grad(p[p[X] + Y], x, y), Grad(p[p[X + 1] + Y], x - 1, y), u),
                        Lerp(Grad(p[p[X] + Y + 1], x, y - 1), Grad(p[p[X + 1] + Y + 1], x - 1, y - 1), u), v);
        }
    }
}
