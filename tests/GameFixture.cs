using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;
using XnaAnimationCreator;

namespace BallGame.Tests
{
    /// <summary>
    /// One game for every test, stepped a frame at a time; keys go down through the keyboard's own
    /// list of pressed keys, as the window fills it.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public Game1 Game = new Game1();

        public GameFixture()
        {
            Game.IsFixedTimeStep = false;
            Game.RunOneFrame();
        }

        public void Dispose() { Game.Dispose(); }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }

    [Collection("game")]
    public abstract class GameTest
    {
        private static readonly List<Keys> PressedKeys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        protected readonly Game1 Game;

        protected GameTest(GameFixture fixture)
        {
            Game = fixture.Game;
            PressedKeys.Clear();
            Frames(1);
            Game.LoadMap("MAINMENU");
        }

        protected XNAMap Map { get { return Game.CurrentMap; } }

        protected static SoundState Track(string name)
        {
            var tracks = (Dictionary<string, SoundEffectInstance>)typeof(SoundManager).GetField("_tracks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SoundManager.Instance);
            return tracks[name].State;
        }

        protected void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>
        /// Steps until the condition holds, at most that many frames.
        /// </summary>
        protected void Until(Func<bool> condition, int most = 3000)
        {
            for (int i = 0; i < most && !condition(); i++)
                Game.RunOneFrame();
            Assert.True(condition());
        }

        protected void Hold(params Keys[] keys) { PressedKeys.AddRange(keys); }

        protected void Release(params Keys[] keys) { PressedKeys.RemoveAll(k => Array.IndexOf(keys, k) >= 0); }

        /// <summary>
        /// From the main menu, as the players would: player 1 picks a ball (Z basket, C soccer,
        /// V volley), player 2 perhaps too (F, R, T), then Start and, for two, the mode (Z
        /// co-operative, C versus).
        /// </summary>
        protected void StartRun(Keys ball1, Keys ball2 = Keys.None, Keys mode = Keys.None)
        {
            Press(Keys.Z, ball1);
            if (ball2 != Keys.None)
                Press(ball2, Keys.Enter, mode);
            else
                Press(Keys.Enter);
            Assert.IsType<MapLONGRUN>(Map);
        }

        /// <summary>
        /// Presses and releases the keys, a frame each.
        /// </summary>
        protected void Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                Hold(key);
                Frames(1);
                Release(key);
                Frames(1);
            }
        }
    }
}
