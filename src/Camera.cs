using Microsoft.Xna.Framework;

namespace deadbuild
{
    /// <summary>
    /// Position is the world point shown at the centre of the 1024x768 view; Zoom 1 is no zoom.
    /// </summary>
    class Camera
    {
        public static Vector2 Position;
        public float _Speed = 8f;
        private float zoom = 1f;

        public float Zoom
        {
            get { return zoom; }
            // Kept above 0 so the matrix stays invertible for mouse picking.
            set { zoom = MathHelper.Clamp(value, 0.5f, 2f); }
        }

        public Matrix get_transformation()
        {
            return Matrix.CreateTranslation(-Position.X, -Position.Y, 0) * Matrix.CreateScale(Zoom, Zoom, 1) * Matrix.CreateTranslation(512, 384, 0);
        }
    }
}
