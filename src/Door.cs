/*
 * A room object that opens on request unless an optional OpenAction refuses the entity asking.
 * Using an item on it goes through three virtual hooks, which by default accept no item.
 */
using System;
using PixelEngine;

namespace AdventureLib
{
    public class Door : RoomObject
    {
        public Func<PixEntity, bool> OpenAction { get; set; }   // may refuse an entity
        public bool IsOpen { get; set; }

        // opens unless OpenAction refuses; returns whether it opened
        public bool TryOpen(PixEntity entity)
        {
            // A null OpenAction lets every entity open the door.
            if (OpenAction != null && !OpenAction(entity))
                return false;
            IsOpen = true;
            return true;
        }

        public virtual bool CanItemInteract(InventoryItem item) { return false; }
        public virtual String GetItemInteractText(InventoryItem item) { return null; }
        public virtual void ItemInteract(InventoryItem item) { }
    }
}
