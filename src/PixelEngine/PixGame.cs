/*
 * Hosts the MonoGame window. The constructor registers the game as the static Instance and gives
 * it an empty scene, LoadContent creates the SpriteBatch once the graphics device exists, and each
 * Draw clears the screen to black and draws the scene's entities in one batch. Images and sounds
 * are loaded by name from a Content folder beside the executable and cached in dictionaries, so a
 * name that loads successfully is read from disk only once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace PixelEngine
{
    public class PixGame : Game
    {
        public const float PixelScale = 2;     // screen pixels per art pixel

        public static PixGame Instance { get; private set; }

        private GraphicsDeviceManager _graphics;
        private Dictionary<String, Texture2D> _images = new Dictionary<String, Texture2D>();
        private Dictionary<String, SoundEffect> _sounds = new Dictionary<String, SoundEffect>();

        public PixScene Scene { get; set; }
        public SpriteBatch SpriteBatch { get; private set; }
        public int ScreenWidth { get { return _graphics.PreferredBackBufferWidth; } }
        public int ScreenHeight { get { return _graphics.PreferredBackBufferHeight; } }

        public PixGame()
        {
            // Instance is set first so that entities can reach the game through it; constructing a
            // second PixGame replaces the first.
            Instance = this;
            _graphics = new GraphicsDeviceManager(this);
            Scene = new PixScene();
        }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
        }

        // Content/<name>.png, loaded once
        public Texture2D GetImage(String name)
        {
            // A failed load throws before anything is stored, so the next call tries the file
            // again.
            if (!_images.ContainsKey(name))
                _images[name] = Texture2D.FromFile(GraphicsDevice, ContentPath(name + ".png"));
            return _images[name];
        }

        // Content/<name>.wav, loaded once
        public void PlaySound(String name, float volume)
        {
            if (!_sounds.ContainsKey(name))
                _sounds[name] = SoundEffect.FromFile(ContentPath(name + ".wav"));
            // The volume is passed through unchanged, while pitch and pan stay at zero.
            _sounds[name].Play(volume, 0, 0);
        }

        private static String ContentPath(String file)
        {
            return Path.Combine(AppContext.BaseDirectory, "Content", file);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            // point sampling keeps art pixels sharp
            SpriteBatch.Begin(samplerState: SamplerState.PointClamp);
            Scene.Draw();
            SpriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
