/*
 * Checks single rules: the camera transform, story text, minimap frame and building placement.
 * Field reads a private instance field by reflection; a wrong name makes GetField return null and
 * the call throw.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Xunit;

namespace deadbuild.Tests
{
    public class RuleTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void CameraCentresItsPositionAndPicksTheMouseBack()
        {
            Camera camera = new Camera();
            Camera.Position = new Vector2(512, 384);
            Assert.Equal(Vector2.Zero, Vector2.Transform(Vector2.Zero, camera.get_transformation()));
            Camera.Position = new Vector2(700, 900);
            camera.Zoom += 0.5f;
            // At zoom 1.5 the camera position still maps to (512, 384), so the view stays centred
            // on it.
            Assert.Equal(new Vector2(512, 384), Vector2.Transform(Camera.Position, camera.get_transformation()));
            Vector2 world = Vector2.Transform(new Vector2(612, 384), Matrix.Invert(camera.get_transformation()));
            // A screen point 100 pixels right of centre lies 100 / 1.5, about 66.667, world units
            // right of the position.
            Assert.Equal(700 + 100 / 1.5f, world.X, 3);
            Assert.Equal(900, world.Y, 3);
            camera.Zoom = 1;
        }

        [Fact]
        public void StoryShowsEveryLineWhole()
        {
            Game1.level = 1;
            Story story = new Story();
            Input input = new Input();
            story.Reset(0);
            // 3999 updates at 0.1-second steps give the story about 400 seconds to finish every
            // line.
            for (int t = 1; t < 4000; t++) story.Update(t * 0.1f, input);
            string[] shown = Field<string[]>(story, "drawmsg"), message = Field<string[]>(story, "message");
            for (int i = 0; i < 4; i++) Assert.Equal(message[i], shown[i]);
        }

        [Fact]
        public void MinimapFrameIsTheViewAtSixteenPixelsAPoint()
        {
            World w = new World();
            Camera camera = new Camera();
            Camera.Position = new Vector2(640, 640);
            w.tilemap.UpdateMap(w.buildings, w.villager, w.monster, w.input, 1, w.Rand, camera);
            Vector2 lu = Field<Vector2>(w.tilemap, "LU"), rd = Field<Vector2>(w.tilemap, "RD");
            // With position (640, 640) the view spans 640 ± 512 by 640 ± 384, so (128, 256) to
            // (1152, 1024) in pixels, each divided by 16.
            Assert.Equal(new Vector2(128 / 16f, 256 / 16f), lu);
            Assert.Equal(new Vector2(1152 / 16f, 1024 / 16f), rd);
        }

        [Fact]
        public void LargeBuildingOnTheLastColumnIsRefused()
        {
            World w = new World();
            w.buildings.buildmenu = true;
            typeof(Buildings).GetField("whatbuilding", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(w.buildings, 28);
            Game1.wood = Game1.rock = 1000;
            // x 1248 is tile column 39 at 32 pixels a tile.
            w.input.MouseWorldPosition = new Vector2(1248, 600);
            w.buildings.Update(w.input, w.makeroll, w.tilemap, w.monster, w.kudit, w.villager, w.airoad[200], w.astar, w.particleEngine, 1, w.Rand);
            Assert.False(w.buildings.voirakentaa);
        }
    }
}
