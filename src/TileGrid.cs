using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XnaAnimationCreator
{
    /// <summary>
    /// One tile layer of a map: a grid of square cells from the world's origin; empty cells are null.
    /// </summary>
    public class TileGrid
    {
        public enum EnumDureza { None, Solid, SpringUp }

        public class Tile
        {
            public TileGrid Parent;
            public EnumDureza Dureza;
            public Point Position;
            public Point AbsolutePosition;
            public Texture2D SpriteLayer1;
            public Texture2D SpriteLayer2;
            public int SelectedLayer = 1;
            public Texture2D Sprite;

            /// <summary>
            /// Shows the selected layer.
            /// </summary>
            public void Update()
            {
                Sprite = SelectedLayer == 2 && SpriteLayer2 != null ? SpriteLayer2 : SpriteLayer1;
            }
        }

        public string Name;
        public int TileSize;
        public Tile[,] TileMap;

        public TileGrid(string name, int tileSize, int columns, int rows)
        {
            Name = name;
            TileSize = tileSize;
            TileMap = new Tile[columns, rows];
        }

        /// <summary>
        /// The tile that holds a world point, or null outside the grid or in an empty cell.
        /// </summary>
        public Tile TileAt(int x, int y)
        {
            if (x < 0 || y < 0)
                return null;
            int col = x / TileSize;
            int row = y / TileSize;
            if (col >= TileMap.GetLength(0) || row >= TileMap.GetLength(1))
                return null;
            return TileMap[col, row];
        }

        public void Draw(SpriteBatch spriteBatch, Point scroll)
        {
            for (int col = 0; col < TileMap.GetLength(0); col++)
                for (int row = 0; row < TileMap.GetLength(1); row++)
                {
                    Tile tile = TileMap[col, row];
                    if (tile != null && tile.Sprite != null)
                        spriteBatch.Draw(tile.Sprite, new Rectangle(tile.AbsolutePosition.X - scroll.X, tile.AbsolutePosition.Y - scroll.Y, TileSize, TileSize), Color.White);
                }
        }
    }
}
