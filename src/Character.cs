using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XnaAnimationCreator
{
    /// <summary>
    /// A named point of a character, in pixels from its position.
    /// </summary>
    public class HitPoint
    {
        public string Name;
        public Point Offset;
    }

    public class KeyboardAssignationClass
    {
        public Keys Up;
        public Keys Down;
        public Keys Left;
        public Keys Right;
        public Keys Atack;
        public Keys Jump;
        public Keys Secondary;
    }

    /// <summary>
    /// Plays the sequences of a character file: each frame stays its duration in game frames, and
    /// after its last frame a sequence starts over.
    /// </summary>
    public class XnaSecuenciaPlayer
    {
        public delegate void FrameReachedDelegate(string AnimationName, string FrameReached, int KeyFrameNumber);

        public class Frame
        {
            public Texture2D Image;
            public int Duration;
            public string Label;
        }

        /// <summary>
        /// Raised when a frame is reached, the first one of a sequence included.
        /// </summary>
        public event FrameReachedDelegate FrameReached;
        /// <summary>
        /// Raised when another sequence starts.
        /// </summary>
        public event FrameReachedDelegate CurrentSecHasChanged;

        public Dictionary<string, List<Frame>> Secuencias = new Dictionary<string, List<Frame>>();
        public string NombreDeSecActual;
        public int CurrentKeyFrameNumber;
        private int _frameTime;

        public Frame CurrentFrame { get { return Secuencias[NombreDeSecActual][CurrentKeyFrameNumber]; } }

        public string CurrentFrameLabel { get { return CurrentFrame.Label; } }

        /// <summary>
        /// Goes to the frame with that label in a sequence, or to its first frame when none has it.
        /// </summary>
        public void GotoAnim(string secuencia, string label)
        {
            bool changed = secuencia != NombreDeSecActual;
            NombreDeSecActual = secuencia;
            CurrentKeyFrameNumber = Math.Max(0, Secuencias[secuencia].FindIndex(f => f.Label == label));
            _frameTime = 0;
            if (changed && CurrentSecHasChanged != null)
                CurrentSecHasChanged(NombreDeSecActual, CurrentFrameLabel, CurrentKeyFrameNumber);
            if (FrameReached != null)
                FrameReached(NombreDeSecActual, CurrentFrameLabel, CurrentKeyFrameNumber);
        }

        public void Update()
        {
            if (++_frameTime < CurrentFrame.Duration)
                return;
            _frameTime = 0;
            CurrentKeyFrameNumber = (CurrentKeyFrameNumber + 1) % Secuencias[NombreDeSecActual].Count;
            if (FrameReached != null)
                FrameReached(NombreDeSecActual, CurrentFrameLabel, CurrentKeyFrameNumber);
        }
    }

    /// <summary>
    /// Something that lives on a map: its sequences and hit points come from its character file,
    /// and the map's physics mode moves it.
    /// </summary>
    public class Character
    {
        public Game1 ThisGame;
        public XNAMap Mapa;
        public string Nombre;
        public Character ParentCharacter;
        /// <summary>
        /// An inactive character is neither updated nor drawn.
        /// </summary>
        public bool Active;
        /// <summary>
        /// The world point of the top-left of its image.
        /// </summary>
        public Point Position;
        /// <summary>
        /// Speed, in pixels a frame.
        /// </summary>
        public double DireccionX;
        public double DireccionY;
        public double Gravity;
        public double Friction;
        public double WalkAcceleration;
        public double WalkMaxSpeed;
        public double RunAcceleration;
        public double RunMaxSpeed;
        public double CharacterScale = 1;
        public double Zoom = 1;
        public bool CharFileFacingLeft;
        public MapaFlag.EnumHeightPos HeightPos;
        public KeyboardAssignationClass KeyboardAssignation = new KeyboardAssignationClass();
        /// <summary>
        /// A floating character feels no gravity.
        /// </summary>
        public bool Floating;
        public bool HittingMap;
        public bool HittingCeiling;
        public bool HittingWall;
        public TileGrid.Tile TileHit;
        /// <summary>
        /// The hit points that collide below (and above), in front and behind, and the tile layers
        /// that they collide with.
        /// </summary>
        public List<string> LimitDown = new List<string>();
        public List<string> LimitFront = new List<string>();
        public List<string> LimitBack = new List<string>();
        public List<string> LimitMap = new List<string>();
        public Dictionary<string, HitPoint> HitPoints = new Dictionary<string, HitPoint>();
        public ControlBallAi AI;
        public bool KeyUp;
        public bool KeyDown;
        public bool KeyAttack;
        public bool KeyAttackHold;
        public bool KeyJumpHold;
        public bool KeyButton1;
        public bool KeyButton2;
        public XnaSecuenciaPlayer SecuenciaPlayer = new XnaSecuenciaPlayer();
        protected string m_className;
        private bool _standing;

        /// <summary>
        /// Reads the character file: plain text, one statement a line; blank lines and lines that
        /// begin with # are skipped.
        ///   SEQUENCE name                 a sequence; the frames that follow are its own
        ///   FRAME image duration [label]  a frame: its image (a PNG in the images folder, named
        ///                                 without its extension), how many game frames it stays,
        ///                                 and an optional label such as START
        ///   HITPOINT name x y             a named point, in pixels from the character's position
        /// </summary>
        public Character(Game1 game, string name, string imagesFolder, string charFile, string firstSequence, bool active, Character parentCharacter)
        {
            ThisGame = game;
            Nombre = name;
            Active = active;
            ParentCharacter = parentCharacter;
            List<XnaSecuenciaPlayer.Frame> frames = null;
            foreach (string line in File.ReadAllLines(XnaGeneral.FullPath(charFile)))
            {
                string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0 || w[0].StartsWith("#"))
                    continue;
                if (w[0] == "SEQUENCE")
                    SecuenciaPlayer.Secuencias[w[1]] = frames = new List<XnaSecuenciaPlayer.Frame>();
                else if (w[0] == "FRAME")
                    frames.Add(new XnaSecuenciaPlayer.Frame { Image = game.GetTexture(imagesFolder, w[1]), Duration = int.Parse(w[2]), Label = w.Length > 3 ? w[3] : "" });
                else if (w[0] == "HITPOINT")
                    HitPoints[w[1]] = new HitPoint { Name = w[1], Offset = new Point(int.Parse(w[2]), int.Parse(w[3])) };
            }
            SecuenciaPlayer.GotoAnim(firstSequence, "START");
        }

        public int PositionX { get { return Position.X; } set { Position.X = value; } }

        public int PositionY { get { return Position.Y; } set { Position.Y = value; } }

        /// <summary>
        /// Setting it starts that sequence from its first frame.
        /// </summary>
        public string NombreSecuenciaActual
        {
            get { return SecuenciaPlayer.NombreDeSecActual; }
            set { SecuenciaPlayer.GotoAnim(value, null); }
        }

        public void GotoAnim(string secuencia, string label)
        {
            SecuenciaPlayer.GotoAnim(secuencia, label);
        }

        /// <summary>
        /// Jumps only when standing on a tile.
        /// </summary>
        public void SetJump(double force)
        {
            if (_standing)
                DireccionY = -force;
        }

        public virtual void GotHit(Character chr, HitPoint hHitYou, HitPoint hGotHit, AttackInfoClass attack, Vector2 direction) { }

        public virtual void OnHitSomeone(Character chr, HitPoint hYouHit, HitPoint hYours, AttackInfoClass attack) { }

        /// <summary>
        /// A frame of the animation, then of the map's physics. In PlataformerSinMotorTileGrid the
        /// character falls unless floating, slows by its friction, and moves a pixel at a time
        /// until one of its limit hit points would enter a tile that is not None: first up or
        /// down, then sideways. The last tile hit is TileHit.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            SecuenciaPlayer.Update();
            if (Mapa.ModoDeFisica != ModoDeFisicaEnum.PlataformerSinMotorTileGrid)
            {
                PositionX += (int)DireccionX;
                PositionY += (int)DireccionY;
                return;
            }
            HittingMap = HittingCeiling = HittingWall = _standing = false;
            if (!Floating)
                DireccionY += Gravity;
            DireccionX -= Math.Sign(DireccionX) * Math.Min(Math.Abs(DireccionX), Friction);
            List<TileGrid> grids = Mapa.Layers.Where(l => LimitMap.Contains(l.Name)).ToList();
            int dy = (int)DireccionY;
            for (int i = 0; i < Math.Abs(dy); i++)
            {
                TileGrid.Tile tile = TileAgainst(LimitDown, 0, Math.Sign(dy), grids);
                if (tile != null)
                {
                    HittingMap = true;
                    TileHit = tile;
                    _standing = dy > 0;
                    HittingCeiling = dy < 0;
                    DireccionY = 0;
                    break;
                }
                PositionY += Math.Sign(dy);
            }
            int dx = (int)DireccionX;
            for (int i = 0; i < Math.Abs(dx); i++)
            {
                TileGrid.Tile tile = TileAgainst(dx > 0 ? LimitFront : LimitBack, Math.Sign(dx), 0, grids);
                if (tile != null)
                {
                    HittingMap = HittingWall = true;
                    TileHit = tile;
                    DireccionX = 0;
                    break;
                }
                PositionX += Math.Sign(dx);
            }
        }

        private TileGrid.Tile TileAgainst(List<string> hitPoints, int dx, int dy, List<TileGrid> grids)
        {
            foreach (string name in hitPoints)
                foreach (TileGrid grid in grids)
                {
                    Point p = Position + HitPoints[name].Offset;
                    TileGrid.Tile tile = grid.TileAt(p.X + dx, p.Y + dy);
                    if (tile != null && tile.Dureza != TileGrid.EnumDureza.None)
                        return tile;
                }
            return null;
        }

        public void Draw(SpriteBatch spriteBatch, Point scroll)
        {
            spriteBatch.Draw(SecuenciaPlayer.CurrentFrame.Image, (Position - scroll).ToVector2(), null, Color.White, 0, Vector2.Zero, (float)(CharacterScale * Zoom), SpriteEffects.None, 0);
        }
    }
}
