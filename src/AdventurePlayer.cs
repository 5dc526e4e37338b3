using System;

namespace AdventureLib
{
    public class AdventurePlayer : RoomObject
    {
        public InventoryItem Item { get; set; }     // the item in hand

        // no font to draw speech with, so the line goes to the console
        public void SayText(String text)
        {
            Console.WriteLine(text);
        }
    }
}
