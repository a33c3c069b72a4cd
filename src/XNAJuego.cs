/*
 * Engine game shared by every map. It registers itself as Juego.Get when constructed, keeps the
 * maps by name and switches between them with LoadMap. Each frame it polls input, then the
 * vibrator, then the current map, and draws that map on a black screen. It also holds the state
 * that maps share: chosen balls, mode, purchase request, the scores of the running attempt with
 * their maxima, and the averages of ended attempts. Textures are cached by full path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FontStashSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XnaAnimationCreator
{
    public enum BallEnum { None, Basket, Soccer, Volley }

    /// <summary>
    /// The running game, for the maps and characters that need it.
    /// </summary>
    public static class Juego
    {
        public static XNAJuego Get { get; internal set; }
    }

    /// <summary>
    /// The engine's game: keeps the maps by name, runs the current one each frame and holds the
    /// state that the maps share.
    /// </summary>
    public class XNAJuego : Game
    {
        public string SelectedMap;
        public BallEnum BP1;
        public BallEnum BP2;
        public bool ModoCooperativo;
        public bool BuyGame;
        public PlayerIndex BuyingPlayer;
        public int MaxScoreP1;
        public int MaxScoreP2;
        public XNAMap CurrentMap;
        public Dictionary<string, XNAMap> Maps = new Dictionary<string, XNAMap>();
        internal FontSystem Fonts = new FontSystem();
        private readonly Dictionary<string, Texture2D> _textures = new Dictionary<string, Texture2D>();
        private readonly List<int> _endedP1 = new List<int>();
        private readonly List<int> _endedP2 = new List<int>();
        private SpriteBatch _spriteBatch;
        private int _attempt;
        private int _scoreP1;
        private int _scoreP2;

        public XNAJuego()
        {
            // Set first, so that maps and characters built later can reach the game through
            // Juego.Get.
            Juego.Get = this;
            GraphicsDeviceManager graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // The font is read from disk here; if the file is missing, File.ReadAllBytes throws
            // before the game can run.
            Fonts.AddFont(File.ReadAllBytes(XnaGeneral.FullPath("Fonts\\DejaVuSans.ttf")));
        }

        /// <summary>
        /// Raising the attempt number ends the running attempt: its scores count for the averages.
        /// </summary>
        public int Attempt
        {
            get { return _attempt; }
            set
            {
                // Scores are recorded only when the number rises from a started attempt; going
                // from 0 to 1, or setting the same or a lower number, records nothing. Example:
                // with scores 500 and 300 during attempt 1, setting 2 adds 500 to _endedP1 and 300
                // to _endedP2. The running scores are not reset here.
                if (_attempt > 0 && value > _attempt)
                {
                    _endedP1.Add(_scoreP1);
                    _endedP2.Add(_scoreP2);
                }
                _attempt = value;
            }
        }

        public int ScoreP1
        {
            get { return _scoreP1; }
            // The maximum never drops through this setter; ResetScores clears it.
            set { _scoreP1 = value; MaxScoreP1 = Math.Max(MaxScoreP1, value); }
        }

        public int ScoreP2
        {
            get { return _scoreP2; }
            set { _scoreP2 = value; MaxScoreP2 = Math.Max(MaxScoreP2, value); }
        }

        /// <summary>
        /// Average of ended attempts only, truncated: ended scores 500 and 301 give 400. The
        /// running attempt does not count, and with no ended attempt the result is 0.
        /// </summary>
        public int AvgP1() { return _endedP1.Count == 0 ? 0 : (int)_endedP1.Average(); }

        public int AvgP2() { return _endedP2.Count == 0 ? 0 : (int)_endedP2.Average(); }

        public void ResetScores()
        {
            // The attempt number is left unchanged.
            _scoreP1 = _scoreP2 = MaxScoreP1 = MaxScoreP2 = 0;
            _endedP1.Clear();
            _endedP2.Clear();
        }

        /// <summary>
        /// An unregistered name throws KeyNotFoundException. OnLoad and then OnStartMap run every
        /// time the map is entered, not only the first time.
        /// </summary>
        public void LoadMap(string name)
        {
            CurrentMap = Maps[name];
            CurrentMap.OnLoad();
            CurrentMap.OnStartMap();
        }

        /// <summary>
        /// Images are read once from the program's folder and shared by everything that names them.
        /// </summary>
        public Texture2D GetTexture(string folder, string name)
        {
            string path = XnaGeneral.FullPath(folder + name + ".png");
            // The file is read only on a miss; later calls return the same Texture2D instance, so
            // disposing it would break every other user.
            if (!_textures.TryGetValue(path, out Texture2D texture))
            {
                texture = Texture2D.FromFile(GraphicsDevice, path);
                _textures[path] = texture;
            }
            return texture;
        }

        protected override void LoadContent()
        {
            _spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        protected override void Update(GameTime gameTime)
        {
            // Input is polled before the map updates, so the map sees this frame's presses.
            XNAInput.Update();
            Vibrator.Update(gameTime);
            if (CurrentMap != null)
                CurrentMap.Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            if (CurrentMap != null)
                CurrentMap.Draw(_spriteBatch);
            base.Draw(gameTime);
        }
    }
}
