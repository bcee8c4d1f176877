/*
 * Represents one rectangular tile of the sliding puzzle. It stores a top-left position and a fixed
 * size, answers hit tests, and moves by trading coordinates with the board's empty box. The board
 * places each tile and sets its content and board references, and subclasses supply the drawing.
 * Swap and CanSwap share one adjacency rule, so the board's shuffle can ask CanSwap first and then
 * rely on Swap to make the move.
 */
using Zenrovex.MobileGames.SlidingLib.Common;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zenrovex.MobileGames.SlidingLib.Abstract
{
    public abstract class AbstractBox
    {
        protected BoxAppearanaceInfo boxAppearanceInfo;

        protected string text;

        protected Vector2 position;

        protected Texture2D texture2d;

        protected ContentManager content;

        protected int width;

        protected int height;

        protected AbstractGameBoard board;

        public AbstractBox(int width, int height)
            : this(0, 0, width, height)
        {

        }

        public AbstractBox(float x, float y, int width, int height)
        {
            this.position = new Vector2(x, y);
            this.width = width;
            this.height = height;

            // Every constructor path ends here, so every box, including the board's empty box,
            // takes one appearance from the shared helper when it is built.
            this.boxAppearanceInfo = Helper.GetInstance().GetNextAppearnace();
        }

        public AbstractBox(ContentManager content, float x, float y, int width, int height)
            : this(x, y, width, height)
        {
            this.content = content;
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        public Vector2 Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }

        public Texture2D Texture
        {
            get
            {
                return this.texture2d;
            }
            set
            {
                this.texture2d = value;
            }
        }

        public ContentManager Content
        {
            set { this.content = value; }
        }

        public int Width
        {
            get { return this.width; }
        }

        public int Height
        {
            get { return this.height; }
        }

        public AbstractGameBoard GameBoard
        {
            get
            {
                return board;
            }
            set
            {
                board = value;
            }
        }

        /// <summary>
        /// Edges are inclusive on all four sides. A box at X 0 with width 240 matches clicks from 0
        /// to 240, and a click on the shared edge at 240 also matches the neighbour. The board then
        /// takes whichever box comes first in its list.
        /// </summary>
        public bool IsInRange(int clickedX, int clickedY)
        {
            int boxLeft = (int)this.position.X;
            int boxTop = (int)this.position.Y;
            int boxRight = boxLeft + this.width;
            int boxBottom = boxTop + this.height;

            if (clickedX >= boxLeft &&
                clickedX <= boxRight &&
                clickedY >= boxTop &&
                clickedY <= boxBottom)
            {
                return true;
            }
            return false;
        }

        public abstract void Draw(SpriteBatch spriteBatch);

        /// <summary>
        /// Moves this box into the empty box's place when the two touch edge to edge in the same
        /// column or row. Positions must match exactly, and a box that is not adjacent stays put
        /// with no error. For example, a box at (240,400) with height 200 and an empty box at
        /// (240,600) share X, and 400 + 200 equals 600, so their Y values are traded.
        /// </summary>
        public void Swap(AbstractBox emptyBox)
        {
            if (emptyBox.Position.X == this.Position.X)
            {
                if (this.Position.Y + this.height == emptyBox.Position.Y ||
                    emptyBox.Position.Y + emptyBox.height == this.Position.Y)
                {
                    this.SwapInSameColumn(emptyBox);
                    return;
                }
            }

            if (emptyBox.Position.Y == this.Position.Y)
            {
                if (this.Position.X + this.width == emptyBox.Position.X ||
                    emptyBox.Position.X + emptyBox.width == this.Position.X)
                {
                    this.SwapInSameRow(emptyBox);
                }
            }
        }
        private void SwapInSameColumn(AbstractBox emptyBox)
        {
            float tempY = this.Position.Y;
            // The position field is written directly because Position returns a copy of the
            // Vector2 struct, and assigning to a member of that copy is a compile error.
            this.position.Y = emptyBox.Position.Y;

            emptyBox.position.Y = tempY;
        }
        private void SwapInSameRow(AbstractBox emptyBox)
        {
            float tempX = this.position.X;
            this.position.X = emptyBox.position.X;

            emptyBox.position.X = tempX;
        }

        /// <summary>
        /// Applies the same tests as Swap without moving anything. The two must stay identical,
        /// since the shuffle only calls Swap on boxes this method accepted.
        /// </summary>
        public bool CanSwap(AbstractBox emptyBox)
        {
            if (emptyBox.Position.X == this.Position.X)
            {
                if (this.Position.Y + this.height == emptyBox.Position.Y ||
                    emptyBox.Position.Y + emptyBox.height == this.Position.Y)
                {
                    return true;
                }
            }

            if (emptyBox.Position.Y == this.Position.Y)
            {
                if (this.Position.X + this.width == emptyBox.Position.X ||
                    emptyBox.Position.X + emptyBox.width == this.Position.X)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
