/*
 * Lays out a grid of tiles over a board area, keeps one cell as the empty slot, and turns a press
 * or click into a move of the touched tile into that slot. NewGame clears the board, builds the
 * solved layout with Create and then scrambles it with random legal moves, while Reset only builds
 * the solved layout. Subclasses choose what kind of tile CreateBox returns, and the board then
 * gives each tile its content, its board reference and, when present, an image piece. Tile size is
 * recalculated from the board size and the grid counts whenever those counts change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Zenrovex.MobileGames.SlidingLib.Box;
using Zenrovex.MobileGames.SlidingLib.Common;
using Zenrovex.MobileGames.SlidingLib.Enum;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Zenrovex.MobileGames.SlidingLib.Abstract
{
    public abstract class AbstractGameBoard
    {
        /// <summary>
        /// Shared by every board, so all shuffles draw from one sequence.
        /// </summary>
        private static readonly Random random = new Random();

        protected int x;

        protected int y;

        protected int width;

        protected int height;

        protected int boxWidth;

        protected int boxHeight;

        protected List<AbstractBox> boxes;

        /// <summary>
        /// Kept out of boxes, so it is never drawn or found by FindBox. Its position marks the free
        /// cell and moves with every swap.
        /// </summary>
        protected AbstractBox emptyBox;

        protected int noOfCols;

        protected int noOfRows;

        private Texture2D sourceImageTexture;

        protected Rectangle clientBounds;

        protected List<Texture2D> imageTextures = new List<Texture2D>();

        protected MusicState musicState;

        protected AbstractBox resetButton;

        protected AbstractBox playButton;

        protected AbstractBox musicButton;

        protected ContentManager content;

        public abstract AbstractBox CreateBox(int x, int y, int counter);

        public AbstractGameBoard(int noOfRows, int noOfCols, int width, int height)
        {
            this.x = 0;
            this.y = 0;

            this.width = width;
            this.height = height;

            // Fallback size kept when a grid count is zero, since the calculation then skips that
            // division.
            this.boxWidth = 100;
            this.boxHeight = 100;

            this.noOfRows = noOfRows;
            this.noOfCols = noOfCols;

            this.boxes = new List<AbstractBox>();
            this.CalculateBoxWidthAndHeight();
        }

        /// <summary>
        /// Integer division drops leftover pixels: 480 wide over 2 columns gives 240, and 500 over
        /// 3 gives 166, leaving 2 pixels unused at the right.
        /// </summary>
        private void CalculateBoxWidthAndHeight()
        {
            if (this.noOfCols > 0)
            {
                this.boxWidth = this.width / this.noOfCols;
            }

            if (this.noOfRows > 0)
            {
                this.boxHeight = this.height / this.noOfRows;
            }
        }
        public Texture2D SourceImageTexture
        {
            get
            {
                return this.sourceImageTexture;
            }
            set
            {
                this.sourceImageTexture = value;
            }
        } 

        public Rectangle ClientBounds
        {
            get
            {
                return this.clientBounds;
            }
            set
            {
                this.clientBounds = value;
            }
        }

        public List<Texture2D> ImageTextures
        {
            get
            {
                return this.imageTextures;
            }
            set
            {
                this.imageTextures = value;
            }
        }

        public int Cols
        {
            get { return this.noOfCols; }
            set { this.noOfCols = value; this.CalculateBoxWidthAndHeight(); }
        }

        public int Rows
        {
            get { return this.noOfRows; }
            set { this.noOfRows = value; this.CalculateBoxWidthAndHeight(); }
        }

        public MusicState MusicState
        {
            get { return this.musicState; }
            set { this.musicState = value; }
        }

        public AbstractBox ResetButton
        {
            get
            {
                return this.resetButton;
            }
            set
            {
                this.resetButton = value;
            }
        }

        public AbstractBox PlayButton
        {
            get
            {
                return this.playButton;
            }
            set
            {
                this.playButton = value;
            }
        }

        public AbstractBox MusicButton
        {
            get
            {
                return this.musicButton;
            }
            set
            {
                this.musicButton = value;
            }
        }

        public int BoxWidth
        {
            get
            {
                return this.boxWidth;
            }
            set
            {
                this.boxWidth = value;
                this.CalculateBoxWidthAndHeight();
            }
        }

        public int BoxHeight
        {
            get
            {
                return this.boxHeight;
            }
            set
            {
                this.boxHeight = value;
                this.CalculateBoxWidthAndHeight();
            }
        }

        public int Left
        {
            get
            {
                return this.x;
            }
        }

        public int Top
        {
            get
            {
                return this.y;
            }
        }

        public int Right
        {
            get
            {
                return this.x + this.width;
            }
        }

        public int Bottom
        {
            get
            {
                return this.y + this.height;
            }
        }

        public ContentManager Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }

        /// <summary>
        /// Walks columns in the outer loop and rows in the inner one, so counter numbers tiles down
        /// each column starting at 1. For 4 rows and 2 columns on 480x800 the tiles are 240x200.
        /// Cells (0,0) to (0,600) get 1 to 4 and (240,0) to (240,400) get 5 to 7. The last cell,
        /// (240,600), reaches counter 8, the total, and becomes the empty box.
        /// </summary>
        private void Create()
        {
            //Get the last number.
            int counter = 0;
            int totalNoOfBoxes = this.noOfCols * this.noOfRows;

            AbstractBox abBox = null;

            this.boxes = new List<AbstractBox>();

            // The <= bound stops once a whole tile no longer fits, so the leftover strip from the
            // integer division gets no tile.
            for (int deltaX = 0; deltaX <= this.width - this.boxWidth; deltaX += this.boxWidth)
            {
                for (int deltaY = 0; deltaY <= this.height - this.boxHeight; deltaY += this.boxHeight)
                {
                    counter++;

                    if (counter < totalNoOfBoxes)
                    {
                        abBox = this.CreateBox(deltaX, deltaY, counter);

                        abBox.Content = this.Content;
                        abBox.GameBoard = this;
                        if (this.imageTextures.Count > 0)
                        {
                            // Texture counter - 1 goes to tile counter, so the list is consumed in
                            // this column-by-column order.
                            abBox.Texture = this.imageTextures[counter - 1];
                        }

                        boxes.Add(abBox);
                    }
                    else
                    {
                        // This position adds Left and Top directly, matching the offset each
                        // subclass's CreateBox adds for the other tiles.
                        this.emptyBox = new NumberBox(this.Content, deltaX + this.Left, deltaY + this.Top, this.boxWidth, this.boxHeight);
                        this.emptyBox.GameBoard = this;
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (AbstractBox abstractBoxObject in this.boxes)
            {
                abstractBoxObject.Draw(spriteBatch);
            }
        }

        private bool IsInRange(int clickedX, int clickedY)
        {
            if (clickedX >= this.Left &&
                clickedX <= this.Right &&
                clickedY >= this.Top &&
                clickedY <= this.Bottom)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A click outside the board is ignored. Inside, only a tile from boxes can be found, so
        /// clicking the empty cell does nothing. A tile that is not next to the empty box is left
        /// in place by Swap.
        /// </summary>
        public void PerformSwap(int clickedX, int clickedY)
        {
            if (this.IsInRange(clickedX, clickedY))
            {
                AbstractBox abstractBox = this.FindBox(clickedX, clickedY);
                if (abstractBox != null)
                {
                    abstractBox.Swap(this.emptyBox);
                }
            }
        }

        private AbstractBox FindBox(int clickedX, int clickedY)
        {
            AbstractBox abstractBoxObject = null;
            foreach (AbstractBox abBoxObject in boxes)
            {
                if (abBoxObject.IsInRange(clickedX, clickedY))
                {
                    abstractBoxObject = abBoxObject;
                    break;
                }
            }

            return abstractBoxObject;
        }

        /// <summary>
        /// Scrambles by making 1000 random legal moves from the solved layout, which keeps the
        /// puzzle solvable because every move can be undone. Each pass rebuilds the candidate list,
        /// since the empty box has moved.
        /// </summary>
        public void Shuffle()
        {
            for (int counter = 0; counter < 1000; counter++)
            {
                AbstractBox abBoxObject = this.GetRandomBoxNearEmptyBox();

                if (abBoxObject != null)
                {
                    abBoxObject.Swap(this.emptyBox);
                }
            }
        }

        private AbstractBox GetRandomBoxNearEmptyBox()
        {
            IList<AbstractBox> swapableBoxList = this.GetSwapableBoxes();
            return swapableBoxList[random.Next(swapableBoxList.Count)];
        }

        /// <summary>
        /// Collects the tiles touching the empty cell. With the empty cell in a corner of a 4 by 2
        /// grid, this is its two neighbours.
        /// </summary>
        private IList<AbstractBox> GetSwapableBoxes()
        {
            IList<AbstractBox> swapableBoxList = new List<AbstractBox>();

            foreach (AbstractBox box in this.boxes)
            {
                if (box.CanSwap(this.emptyBox) == true)
                {
                    swapableBoxList.Add(box);
                }
            }

            return swapableBoxList;
        }

        public void NewGame()
        {
            this.Clear();
            this.Create();
            this.Shuffle();
        }

        /// <summary>
        /// Rebuilds the tiles in solved order with no shuffle, discarding the current arrangement.
        /// </summary>
        public void Reset()
        {
            this.Clear();
            this.Create();
        }

        private void Clear()
        {
            this.boxes.Clear();
        }

        /// <summary>
        /// Acts only on the Pressed state, so one touch makes at most one move instead of repeating
        /// while the finger stays down or lifts.
        /// </summary>
        public void PerformSwap(TouchLocation firstTouchLocation)
        {
            if (firstTouchLocation.State == TouchLocationState.Pressed)
            {
                this.PerformSwap((int)firstTouchLocation.Position.X, (int)firstTouchLocation.Position.Y);
            }
        }
    }
}
