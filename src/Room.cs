/*
 * A lit zone that objects join: it keeps no list of them and only sets each object's Room before
 * calling its add hook, or clears Room before calling its remove hook.
 */
using System;
using PixelEngine;

namespace AdventureLib
{
    public class Room
    {
        public String Zone { get; set; }
        public PixColor LightColor { get; set; } = PixColor.White;

        public void AddObject(RoomObject obj)
        {
            obj.Room = this;
            obj.AddedToRoom();
        }

        public void RemoveObject(RoomObject obj)
        {
            obj.Room = null;
            obj.RemovedFromRoom();
        }
    }
}
