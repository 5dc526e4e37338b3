/*
 * A positioned, tinted sprite whose size on screen is the image's size times PixGame.PixelScale.
 * That box drives both drawing and the centre used for distances. Drawing needs the entity to
 * belong to a PixScene, for the camera offset, and needs the game's SpriteBatch to exist, which
 * happens only after LoadContent has run.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PixelEngine
{
    public class PixEntity
    {
        public float X { get; set; }
        public float Y { get; set; }
        public Texture2D Image { get; set; }
        public PixColor Color { get; set; } = PixColor.White;
        public PixScene Scene { get; set; }

        public float MidX { get { return X + BoundingBox.Width / 2f; } }

        // the image's size times PixelScale, at X, Y; empty without an image
        public Rectangle BoundingBox
        {
            get
            {
                if (Image == null)
                    return new Rectangle((int)X, (int)Y, 0, 0);
                // X and Y are truncated to whole pixels; for example, a 16×32 image at 100, 100
                // gives the box 100, 100, 32, 64.
                return new Rectangle((int)X, (int)Y,
                    (int)(Image.Width * PixGame.PixelScale), (int)(Image.Height * PixGame.PixelScale));
            }
        }

        private Vector2 Centre { get { return new Vector2(MidX, Y + BoundingBox.Height / 2f); } }

        public float GetDistance(float x, float y)
        {
            return Vector2.Distance(Centre, new Vector2(x, y));
        }

        public float GetDistance(PixEntity entity)
        {
            return Vector2.Distance(Centre, entity.Centre);
        }

        // called when added to a scene
        public virtual void AddedToGame()
        {
        }

        // draws Image scaled and tinted, less the scene's camera
        public virtual void Draw()
        {
            if (Image == null)
                return;
            Rectangle box = BoundingBox;
            // Scene must already be set, which PixScene.Add does; subtracting the camera position
            // turns world coordinates into screen coordinates.
            box.Offset(-Scene.CameraX, -Scene.CameraY);
            PixGame.Instance.SpriteBatch.Draw(Image, box, new Color(Color.R, Color.G, Color.B, Color.A));
        }
    }
}
