/*
 * xUnit tests that share one MonoGame game, started with a single frame so that the graphics
 * device and SpriteBatch exist. The constructor gives each test a fresh room, player, scene and
 * game state. The tests then check the rendered back buffer, console output, sound loading and
 * save flags, most of them on a door built with Door.
 */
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
    /// <summary>
    /// The field is static so the game is built only once, while the constructor runs again for
    /// every test.
    /// </summary>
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

    /// <summary>
    /// Renders one frame and reads back the screen; pixel x, y sits at index y * ScreenWidth + x,
    /// so 110 * ScreenWidth + 110 falls inside a door at 100, 100.
    /// </summary>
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
    public void VolumeFallsWithDistanceInTheCurrentZone()
    {
        // no image: the centre is at X, Y
        var obj = new RoomObject { X = Game.ScreenWidth / 2 + 120, Y = Game.ScreenHeight / 2 };
        _room.AddObject(obj);
        Game.Scene.Add(obj);
        // The expected values: 120 pixels from the screen centre gives 0.5, 30 pixels from the
        // focus entity gives 1, and a fade level of 0.5 halves that.
        Assert.Equal(0.5f, obj.Volume, 3);     // from the screen's centre
        AdventureGameState.Instance.CameraFocusEntity = new RoomObject { X = obj.X - 30, Y = obj.Y };
        Assert.Equal(1f, obj.Volume, 3);
        AdventureGameState.Instance.FadeLevel = 0.5f;
        Assert.Equal(0.5f, obj.Volume, 3);

        // A current room in another zone silences the object, and so does an object at Y 0 in the
        // room or one that belongs to no room.
        AdventureGameState.Instance.CurrentRoom = new Room { Zone = "Cellar" };
        Assert.Equal(0f, obj.Volume);
        AdventureGameState.Instance.CurrentRoom = _room;
        var outside = new RoomObject { X = obj.X };
        _room.AddObject(outside);
        Assert.Equal(0f, outside.Volume);
        Assert.Equal(0f, new RoomObject().Volume);
    }

    [Fact]
    public void DrawsOnScreenObjectsOfTheZoneTintedByTheRoom()
    {
        _room.LightColor = new PixColor(1, 0.5f, 0.25f);
        var door = Door();
        // LightColor 1, 0.5, 0.25 scales white to 255, 127.5 and 63.75, so G and B may round
        // either way; the door's own Color stays white, so the tint is applied only when drawing.
        var pixel = Frame()[110 * Game.ScreenWidth + 110];
        Assert.Equal(255, pixel.R);
        Assert.InRange(pixel.G, 127, 128);
        Assert.InRange(pixel.B, 63, 64);
        Assert.Equal(PixColor.White, door.Color);

        // With the camera 200 to the right, the 32-wide door lands at -100 to -68, off screen; a
        // room in another zone is not drawn either.
        Game.Scene.CameraX = 200;
        AssertBlank();
        Game.Scene.CameraX = 0;
        AdventureGameState.Instance.CurrentRoom = new Room { Zone = "Cellar" };
        AssertBlank();

        // With SimpleDraw on and no room, the door is drawn untinted white.
        door.SimpleDraw = true;
        door.Room = null;
        Assert.Equal(Color.White, Frame()[110 * Game.ScreenWidth + 110]);
    }

    [Fact]
    public void LoadsImagesAndPlaysSounds()
    {
        var door = Door();
        // Width 32 and height 64 at a PixelScale of 2 mean the Door image is 16 by 32 art pixels.
        Assert.Equal(new Rectangle(100, 100, 32, 64), door.BoundingBox);
        door.PlaySound("LockedDoor");
        door.PlaySound("DoorUnlock");
        // Sounds play only if their file is present in Content; a missing file throws.
        Assert.Throws<FileNotFoundException>(() => door.PlaySound("Creak"));
    }

    [Fact]
    public void RestoresLockedFromTheSaveState()
    {
        // Save flags are static and survive between tests, so each test uses flag names of its
        // own.
        PixSaveState.SetBool("RestoreSaved", false);
        Assert.False(Door(locked: true, save: "RestoreSaved").Locked);
        Assert.True(Door(locked: true, save: "RestoreNeverSaved").Locked);
        Assert.True(Door(locked: true).Locked);
    }

    [Fact]
    public void LockedDoorRefusesToOpen()
    {
        var door = Door(locked: true);
        var other = new RoomObject();
        var output = Console();
        Assert.False(door.TryOpen(_player));
        // Only the player is told the door is locked; the other entity is refused without a
        // message, so the output stays the same.
        Assert.Equal("It's locked." + Environment.NewLine, output.ToString());
        Assert.False(door.TryOpen(other));
        Assert.Equal("It's locked." + Environment.NewLine, output.ToString());
        Assert.False(door.IsOpen);

        door.Locked = false;
        Assert.True(door.TryOpen(other));
        Assert.True(door.TryOpen(_player));
        Assert.True(door.IsOpen);
    }

    [Fact]
    public void KeyUnlocksAndSavesTheDoor()
    {
        var door = Door(locked: true, save: "KeySaved");
        var key = new InventoryItem { Name = "Brass Key" };
        // Key names are compared case-sensitively.
        Assert.False(door.CanItemInteract(new InventoryItem { Name = "brass key" }));
        Assert.True(door.CanItemInteract(key));
        Assert.Equal("Unlock Door with Brass Key", door.GetItemInteractText(key));

        _player.Item = key;
        door.ItemInteract(key);
        // Using the key takes it out of the player's hand and stores false under the door's save
        // name.
        Assert.Null(_player.Item);
        Assert.False(door.Locked);
        Assert.True(PixSaveState.HasKey("KeySaved"));
        Assert.False(PixSaveState.GetBool("KeySaved"));
        Assert.True(door.TryOpen(_player));

        // With an empty save name the door still unlocks, but no flag is stored.
        var unsaved = Door(locked: true, save: "");
        unsaved.ItemInteract(key);
        Assert.False(unsaved.Locked);
        Assert.False(PixSaveState.HasKey(""));
    }

    [Fact]
    public void RemovedObjectLeavesTheRoom()
    {
        var door = Door();
        Assert.Same(_room, door.Room);
        _room.RemoveObject(door);
        Assert.Null(door.Room);
        Assert.Equal(0f, door.Volume);
        AssertBlank();
    }
}
