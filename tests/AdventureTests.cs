using System;
using System.IO;
using AdventureLib;
using Microsoft.Xna.Framework;
using PixelEngine;
using Xunit;

// MonoGame wants one game, on one thread
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

public class AdventureTests
{
    static readonly AdventureGame Game = Start();
    readonly Room _room = new Room { Zone = "Hall" };
    readonly AdventurePlayer _player = new AdventurePlayer();

    static AdventureGame Start()
    {
        var game = new AdventureGame();
        game.RunOneFrame();     // makes the graphics device
        return game;
    }

    public AdventureTests()
    {
        Game.Scene = new PixScene();
        AdventureGameState.Instance = new AdventureGameState { CurrentRoom = _room, Player = _player };
    }

    // a door at 100, 100 in the room and the scene
    LockableDoor Door(bool locked = false, String save = null)
    {
        var door = new LockableDoor { Key = "Brass Key", Locked = locked, SaveStateName = save, X = 100, Y = 100 };
        door.InitializeFromSimpleImage("Door");
        _room.AddObject(door);
        Game.Scene.Add(door);
        return door;
    }

    static Color[] Frame()
    {
        Game.RunOneFrame();
        var pixels = new Color[Game.ScreenWidth * Game.ScreenHeight];
        Game.GraphicsDevice.GetBackBufferData(pixels);
        return pixels;
    }

    static void AssertBlank() { Assert.All(Frame(), p => Assert.Equal(Color.Black, p)); }

    static StringWriter Console()
    {
        var output = new StringWriter();
        System.Console.SetOut(output);
        return output;
    }

    [Fact]
    public void LockedDoorRefusesToOpen()
    {
        var door = Door(locked: true);
        var other = new RoomObject();
        var output = Console();
        Assert.False(door.TryOpen(_player));
        Assert.Equal("It's locked." + Environment.NewLine, output.ToString());
        Assert.False(door.TryOpen(other));
        Assert.Equal("It's locked." + Environment.NewLine, output.ToString());
        Assert.False(door.IsOpen);

        door.Locked = false;
        Assert.True(door.TryOpen(other));
        Assert.True(door.TryOpen(_player));
        Assert.True(door.IsOpen);
    }
}
