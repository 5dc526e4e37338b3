using System;
using AdventureLib;
using PixelEngine;

// A locked door in a lamp-lit hall, opened with its key.
var game = new AdventureGame();
game.RunOneFrame();     // makes the graphics device

var room = new Room { Zone = "Hall", LightColor = new PixColor(1, 0.6f, 0.3f) };
var door = new LockableDoor { Key = "Brass Key", SaveStateName = "HallDoorLocked", Locked = true, X = 384, Y = 176 };
door.InitializeFromSimpleImage("Door");
var player = new AdventurePlayer();
room.AddObject(door);
room.AddObject(player);
game.Scene.Add(door);
game.Scene.Add(player);
AdventureGameState.Instance.Player = player;
AdventureGameState.Instance.CurrentRoom = room;

Console.WriteLine("Player tries the door: " + (door.TryOpen(player) ? "opened" : "refused"));
player.Item = new InventoryItem { Name = "Stick" };
Console.WriteLine("Stick can interact: " + door.CanItemInteract(player.Item));
player.Item = new InventoryItem { Name = "Brass Key" };
Console.WriteLine("Brass Key can interact: " + door.CanItemInteract(player.Item));
Console.WriteLine(door.GetItemInteractText(player.Item));
door.ItemInteract(player.Item);
Console.WriteLine("Player tries the door: " + (door.TryOpen(player) ? "opened" : "refused"));

game.Run();     // shows the room until the window is closed
