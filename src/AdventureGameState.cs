/*
 * A single shared holder for the current player, room, sound focus and fade level, read through
 * the static Instance, which can be replaced.
 */
using PixelEngine;

namespace AdventureLib
{
    public class AdventureGameState
    {
        public static AdventureGameState Instance { get; set; } = new AdventureGameState();

        public AdventurePlayer Player { get; set; }
        public Room CurrentRoom { get; set; }
        public PixEntity CameraFocusEntity { get; set; }    // null: sounds heard from the screen's centre
        public float FadeLevel { get; set; } = 1;
    }
}
