using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FontStashSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XnaAnimationCreator
{
    /// <summary>
    /// Scum: no gravity, for menus. PlataformerSinMotorTileGrid: gravity and tile collisions.
    /// </summary>
    public enum ModoDeFisicaEnum { Scum, PlataformerSinMotorTileGrid }

    public class InventoryItem { }

    public class Clock { }

    public class AttackInfoClass { }

    /// <summary>
    /// When Character is set, the camera follows it.
    /// </summary>
    public class ScrollManager
    {
        public Character Character;
    }

    public class MapaFlag
    {
        public enum EnumHeightPos { Low }

        public string FlagName;
        public Point Position;

        public int PositionX { get { return Position.X; } set { Position.X = value; } }
    }

    public class MapElement
    {
        public string Nombre;
        public bool Visible;
        public Point Position;
        public Texture2D Image;

        public int PositionX { get { return Position.X; } set { Position.X = value; } }
        public int PositionY { get { return Position.Y; } set { Position.Y = value; } }
    }

    /// <summary>
    /// A screen or level: tile layers, flags and elements read from its map file, the characters on
    /// it, and the script of a subclass run through the hooks below.
    /// </summary>
    public abstract class XNAMap
    {
        private class MapText
        {
            public string Text;
            public Vector2 Position;
            public double Seconds;
            public Color Color;
        }

        public Game1 ThisGame;
        public string ImagesFolder;
        public ModoDeFisicaEnum ModoDeFisica;
        /// <summary>
        /// The world point at the screen's top-left.
        /// </summary>
        public Point Scroll;
        public float Zoom = 1;
        /// <summary>
        /// Characters are frozen while the map's script still runs.
        /// </summary>
        public bool PauseCharacters;
        public List<Marker> Markers = new List<Marker>();
        public string MarkerSpriteName;
        public ScrollManager ScrollManager = new ScrollManager();
        public Dictionary<string, Character> Characters = new Dictionary<string, Character>();
        public List<TileGrid> Layers = new List<TileGrid>();
        private readonly Dictionary<string, MapaFlag> _flags = new Dictionary<string, MapaFlag>();
        private readonly List<MapElement> _elements = new List<MapElement>();
        private readonly Dictionary<string, MapText> _texts = new Dictionary<string, MapText>();
        private Texture2D _background;
        private Point _backgroundOffset;
        private Vector2 _backgroundFactor;
        private bool _backgroundRepeatX;
        private bool _backgroundRepeatY;

        protected XNAMap(Game game, string imagesFolder)
        {
            ThisGame = (Game1)game;
            ImagesFolder = imagesFolder;
        }

        /// <summary>
        /// Reads a map file: plain text, one statement a line; blank lines and lines that begin
        /// with # are skipped.
        ///   TILE c hardness image [image2]   what the character c stands for in a layer's rows:
        ///                                    hardness None, Solid or SpringUp, its image, and an
        ///                                    optional second image (its second colour)
        ///   LAYER name size                  a tile layer of square cells of that many pixels from
        ///                                    the world's origin; its rows follow, a character a
        ///                                    cell ('.' is empty), up to a line END
        ///   FLAG name x y                    a flag at a world point
        ///   ELEMENT name image x y [HIDDEN]  an element at a world point; HIDDEN starts invisible
        /// Images are PNG files named without their extension in the map's images folder.
        /// </summary>
        public void OpenMap(string file)
        {
            string[] lines = File.ReadAllLines(XnaGeneral.FullPath(file));
            Dictionary<char, string[]> legend = new Dictionary<char, string[]>();
            for (int i = 0; i < lines.Length; i++)
            {
                string[] w = lines[i].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0 || w[0].StartsWith("#"))
                    continue;
                switch (w[0])
                {
                    case "TILE":
                        legend[w[1][0]] = w;
                        break;
                    case "FLAG":
                        _flags[w[1]] = new MapaFlag { FlagName = w[1], Position = new Point(int.Parse(w[2]), int.Parse(w[3])) };
                        break;
                    case "ELEMENT":
                        _elements.Add(new MapElement { Nombre = w[1], Image = ThisGame.GetTexture(ImagesFolder, w[2]), Position = new Point(int.Parse(w[3]), int.Parse(w[4])), Visible = w.Length < 6 });
                        break;
                    case "LAYER":
                        int size = int.Parse(w[2]);
                        List<string> rows = new List<string>();
                        while (lines[++i].Trim() != "END")
                            rows.Add(lines[i]);
                        TileGrid grid = new TileGrid(w[1], size, rows.Max(r => r.Length), rows.Count);
                        for (int row = 0; row < rows.Count; row++)
                            for (int col = 0; col < rows[row].Length; col++)
                                if (legend.TryGetValue(rows[row][col], out string[] t))
                                {
                                    TileGrid.Tile tile = new TileGrid.Tile
                                    {
                                        Parent = grid,
                                        Dureza = Enum.Parse<TileGrid.EnumDureza>(t[2]),
                                        Position = new Point(col, row),
                                        AbsolutePosition = new Point(col * size, row * size),
                                        SpriteLayer1 = ThisGame.GetTexture(ImagesFolder, t[3]),
                                        SpriteLayer2 = t.Length > 4 ? ThisGame.GetTexture(ImagesFolder, t[4]) : null,
                                    };
                                    tile.Update();
                                    grid.TileMap[col, row] = tile;
                                }
                        Layers.Add(grid);
                        break;
                }
            }
        }

        public MapaFlag Flag(string name) { return _flags[name]; }

        public MapElement Element(string name) { return _elements.Find(e => e.Nombre == name); }

        public Character Char(string name) { return Characters[name]; }

        public void AgregarCharacter(Character chr)
        {
            chr.Mapa = this;
            Characters[chr.Nombre] = chr;
        }

        /// <summary>
        /// Shows a text at a screen point for that many seconds; a text with the same id replaces
        /// the old one. The game ships one font, which every font name stands for.
        /// </summary>
        public void DrawText(string id, string text, int x, int y, double seconds, Color color, string font = null)
        {
            _texts[id] = new MapText { Text = text, Position = new Vector2(x, y), Seconds = seconds, Color = color };
        }

        /// <summary>
        /// The background sits at offset + Scroll * factor on the screen, so a factor of 0 keeps it
        /// still and -1 moves it with the world; repeated, it fills the screen.
        /// </summary>
        public void SetBackGroundImage(string name, Point offset, double factorX, double factorY, bool repeatX, bool repeatY)
        {
            _background = ThisGame.GetTexture(ImagesFolder, name);
            _backgroundOffset = offset;
            _backgroundFactor = new Vector2((float)factorX, (float)factorY);
            _backgroundRepeatX = repeatX;
            _backgroundRepeatY = repeatY;
        }

        public virtual Character GetCharacterPrincipal() { return null; }

        public virtual void OnLoad() { }

        public virtual void OnStartMap() { }

        public virtual void OnEachFrame(GameTime gameTime) { }

        public virtual void OnMessage(object sender, string msg, double[] numParams, string[] strParams) { }

        public virtual void OnDialogCommand(string dialogFrom, string cmd) { }

        public virtual void OnClock(Clock clock) { }

        public virtual void FlagCollision(MapaFlag flag, Character Chr) { }

        public virtual void FlagOnTalk(MapaFlag flag, Character Chr, int time) { }

        public virtual void FlagOnAction(MapaFlag flag, Character Chr, int time) { }

        public virtual void FlagOnUseItem(MapaFlag flag, Character Chr, InventoryItem item, int time) { }

        public virtual void FlagOnLook(MapaFlag flag, Character Chr, int time) { }

        public virtual void ElementOnTalk(MapElement ele, Character Chr, int time) { }

        public virtual void ElementOnAction(MapElement ele, Character Chr, int time) { }

        public virtual void ElementOnLook(MapElement ele, Character Chr, int time) { }

        public virtual void ElementOnUseItem(MapElement ele, Character Chr, InventoryItem item, int time) { }

        public virtual void CharacterOnTalk(Character me, Character Chr, int time) { }

        public virtual void CharacterOnAction(Character me, Character Chr, int time) { }

        public virtual void CharacterOnUseItem(Character me, Character Chr, InventoryItem item, int time) { }

        public virtual void CharacterOnLook(Character me, Character Chr, int time) { }

        public virtual Character CrearCharacter(string Clase, string Nombre) { return null; }

        public virtual Character CrearCharacter(string Clase, string Nombre, Character parentCharacter) { return null; }

        public virtual Character CrearCharacter(string Clase) { return null; }

        public virtual Character CrearCharacter(string Clase, Character parentCharacter) { return null; }

        /// <summary>
        /// A frame: texts age, the active characters read their controls and, unless paused, move;
        /// the camera follows; then the map's script runs.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            foreach (string id in _texts.Keys.ToList())
                if ((_texts[id].Seconds -= gameTime.ElapsedGameTime.TotalSeconds) < 0)
                    _texts.Remove(id);
            foreach (Character chr in Characters.Values)
                if (chr.Active)
                {
                    if (chr.AI != null)
                        chr.AI.Update();
                    if (!PauseCharacters)
                        chr.Update(gameTime);
                }
            if (ScrollManager.Character != null)
                Scroll = new Point(ScrollManager.Character.PositionX - 640, ScrollManager.Character.PositionY - 360);
            OnEachFrame(gameTime);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            Viewport view = ThisGame.GraphicsDevice.Viewport;
            spriteBatch.Begin(samplerState: SamplerState.PointClamp, transformMatrix: Matrix.CreateScale(Zoom));
            if (_background != null)
            {
                int x0 = _backgroundOffset.X + (int)(Scroll.X * _backgroundFactor.X);
                int y0 = _backgroundOffset.Y + (int)(Scroll.Y * _backgroundFactor.Y);
                if (_backgroundRepeatX)
                    x0 = x0 % _background.Width - (x0 % _background.Width > 0 ? _background.Width : 0);
                if (_backgroundRepeatY)
                    y0 = y0 % _background.Height - (y0 % _background.Height > 0 ? _background.Height : 0);
                for (int x = x0; x < view.Width && (x == x0 || _backgroundRepeatX); x += _background.Width)
                    for (int y = y0; y < view.Height && (y == y0 || _backgroundRepeatY); y += _background.Height)
                        spriteBatch.Draw(_background, new Vector2(x, y), Color.White);
            }
            foreach (TileGrid layer in Layers)
                layer.Draw(spriteBatch, Scroll);
            if (MarkerSpriteName != null)
            {
                Texture2D markerSprite = ThisGame.GetTexture(ImagesFolder, MarkerSpriteName);
                foreach (Marker marker in Markers)
                    spriteBatch.Draw(markerSprite, (marker.Punto - Scroll).ToVector2(), Color.White);
            }
            foreach (Character chr in Characters.Values)
                if (chr.Active)
                    chr.Draw(spriteBatch, Scroll);
            foreach (MapElement element in _elements)
                if (element.Visible)
                    spriteBatch.Draw(element.Image, (element.Position - Scroll).ToVector2(), Color.White);
            spriteBatch.End();
            spriteBatch.Begin();
            SpriteFontBase font = ThisGame.Fonts.GetFont(26);
            foreach (MapText text in _texts.Values)
                spriteBatch.DrawString(font, text.Text, text.Position, text.Color);
            spriteBatch.End();
        }
    }
}
