/*
 * Holds the entities to draw and the camera offset they are drawn against; entities are drawn in
 * the order they were added, so later ones end up on top.
 */
using System.Collections.Generic;

namespace PixelEngine
{
    public class PixScene
    {
        private List<PixEntity> _entities = new List<PixEntity>();

        public float CameraX { get; set; }
        public float CameraY { get; set; }

        public void Add(PixEntity entity)
        {
            _entities.Add(entity);
            entity.Scene = this;
            entity.AddedToGame();
        }

        public void Draw()
        {
            foreach (PixEntity entity in _entities)
                entity.Draw();
        }
    }
}
