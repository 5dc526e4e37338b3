/*
 * Something the player can carry, described by a Name alone.
 */
using System;

namespace AdventureLib
{
    public class InventoryItem
    {
        public String Name { get; set; }
    }
}
