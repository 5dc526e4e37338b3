/*
 * The game class for the adventure: a PixGame with no members of its own.
 */
using PixelEngine;

namespace AdventureLib
{
    public class AdventureGame : PixGame
    {
    }
}
