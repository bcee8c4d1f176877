/*
 * xUnit tests of the board factory and of board layout, shuffling and swapping on a 480 by 640
 * board. They need no graphics device. They read the private boxes and emptyBox fields of
 * AbstractGameBoard through reflection, and Home gives the solved position that the layout checks
 * compare against. A renamed private field makes GetField return null, and every test that reads
 * it then fails with a NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Zenrovex.MobileGames.SlidingLib.Box;
using Zenrovex.MobileGames.SlidingLib.DataObject;
using Zenrovex.MobileGames.SlidingLib.Enum;
using Zenrovex.MobileGames.SlidingLib.Factory;

// Boards share Helper's and AbstractGameBoard's Random, and a GraphicsDevice wants one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zenrovex.MobileGames.SlidingLib.Tests
{
    public class BoardTests
    {
        /// <summary>
        /// A board of the example's size, 480 by 640. Rows and cols are set for every level, so
        /// the fixed levels show that they ignore them.
        /// </summary>
        internal static AbstractGameBoard Create(GameEnum level, GameCreateOption option = null)
        {
            // A caller's option is reused so that GraphicsTests can pass in an image, device or
            // content, but the fields set below always overwrite the caller's values.
            option = option ?? new GameCreateOption();
            option.GameLevel = level;
            // Only Custom takes these 3 rows and 6 columns, as the Custom case of the grid theory
            // checks.
            option.NoOfRows = 3;
            option.NoOfCols = 6;
            option.ActualWidth = 480;
            option.ActualHeight = 640;
            return GameBoardFactory.CreateGame(option);
        }

        internal static List<AbstractBox> Tiles(AbstractGameBoard board)
        {
            return (List<AbstractBox>)Field(board, typeof(AbstractGameBoard), "boxes");
        }

        internal static AbstractBox EmptySlot(AbstractGameBoard board)
        {
            return (AbstractBox)Field(board, typeof(AbstractGameBoard), "emptyBox");
        }

        internal static object Field(object owner, Type type, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Where tile k stands in the solved board: numbered down each column from the top left.
        /// </summary>
        internal static Vector2 Home(AbstractGameBoard board, AbstractBox tile)
        {
            // Tiles are numbered from 1, so k is zero-based. For Medium (5 rows), tile 7 gives k =
            // 6, which is column 6 / 5 = 1 and row 6 % 5 = 1, so its home is (BoxWidth,
            // BoxHeight).
            int k = int.Parse(tile.Text) - 1;
            return new Vector2(k / board.Rows * board.BoxWidth, k % board.Rows * board.BoxHeight);
        }

        [Theory]
        [InlineData(GameEnum.Easy, 4, 2, typeof(NumberBox))]
        [InlineData(GameEnum.Medium, 5, 3, typeof(NumberBox))]
        [InlineData(GameEnum.Hard, 7, 4, typeof(NumberBox))]
        [InlineData(GameEnum.Custom, 3, 6, typeof(NumberBox))]
        [InlineData(GameEnum.ForKidApple, 4, 2, typeof(ImageBox))]
        [InlineData(GameEnum.Picture, 4, 2, typeof(ImageBox))]
        public void CreateGameBuildsTheLevelsGrid(GameEnum level, int rows, int cols, Type tileType)
        {
            AbstractGameBoard board = Create(level);
            // The grid is read after Reset, so the tiles have been laid out by the time they are
            // counted.
            board.Reset();

            Assert.Equal((rows, cols), (board.Rows, board.Cols));
            // One slot of the grid stays empty, so Easy's 4 by 2 grid holds 7 tiles.
            Assert.Equal(rows * cols - 1, Tiles(board).Count);
            Assert.All(Tiles(board), tile => Assert.IsType(tileType, tile));
        }

        [Fact]
        public void CreateGameRefusesVeryHard()
        {
            Assert.Throws<ArgumentException>(() => Create(GameEnum.VeryHard));
        }

        [Fact]
        public void ResetSolvesTheBoard()
        {
            AbstractGameBoard board = Create(GameEnum.Medium);
            board.NewGame();
            board.Reset();

            // Medium is 5 by 3, so the 14 tiles must come back in list order 1 to 14.
            Assert.Equal(Enumerable.Range(1, 14), Tiles(board).Select(tile => int.Parse(tile.Text)));
            Assert.All(Tiles(board), tile => Assert.Equal(Home(board, tile), tile.Position));
            // The empty slot is the last slot: column 2, row 4.
            Assert.Equal(new Vector2(2 * board.BoxWidth, 4 * board.BoxHeight), EmptySlot(board).Position);
        }

        [Fact]
        public void NewGameShufflesTilesOverTheSlots()
        {
            AbstractGameBoard board = Create(GameEnum.Hard);
            board.NewGame();

            // Hard is 4 columns by 7 rows, which gives 28 slots for 27 tiles plus the empty one.
            IEnumerable<Vector2> slots =
                from x in Enumerable.Range(0, 4)
                from y in Enumerable.Range(0, 7)
                select new Vector2(x * board.BoxWidth, y * board.BoxHeight);
            List<Vector2> taken = Tiles(board).Append(EmptySlot(board)).Select(box => box.Position).ToList();
            // 28 distinct positions means no two boxes share a slot.
            Assert.Equal(28, taken.Distinct().Count());
            Assert.True(slots.ToHashSet().SetEquals(taken));
            Assert.Contains(Tiles(board), tile => tile.Position != Home(board, tile));
        }

        [Fact]
        public void NewGameLaysOutRowsAndColsSetAfterCreation()
        {
            AbstractGameBoard board = Create(GameEnum.Easy);
            board.Rows = 5;
            board.Cols = 3;
            board.NewGame();

            // NewGame recomputes the sizes from the new grid: 480 / 3 = 160 wide and 640 / 5 = 128
            // high, with 5 × 3 − 1 = 14 tiles.
            Assert.Equal((160, 128), (board.BoxWidth, board.BoxHeight));
            Assert.Equal(14, Tiles(board).Count);
        }

        [Fact]
        public void PerformSwapMovesOnlyATileNextToTheEmptySlot()
        {
            // Easy: 240 by 160 tiles, 1 to 4 down the left column, the empty slot at (240, 480).
            AbstractGameBoard board = Create(GameEnum.Easy);
            board.Reset();
            AbstractBox one = Tiles(board)[0], three = Tiles(board)[2], seven = Tiles(board)[6];
            AbstractBox empty = EmptySlot(board);

            // (360, 400) falls in tile 7 at (240, 320), which sits directly above the empty slot,
            // so the two trade places.
            board.PerformSwap(360, 400);
            Assert.Equal(new Vector2(240, 480), seven.Position);
            Assert.Equal(new Vector2(240, 320), empty.Position);

            // Tile 1 at (0, 0) is not next to the empty slot, so it stays. Tile 3 is next to it
            // but the touch is Moved, so it stays too. (600, 400) lies outside the board.
            board.PerformSwap(100, 60);
            board.PerformSwap(new TouchLocation(1, TouchLocationState.Moved, new Vector2(120, 400)));
            board.PerformSwap(600, 400);
            Assert.Equal(Vector2.Zero, one.Position);
            Assert.Equal(new Vector2(0, 320), three.Position);
            Assert.Equal(new Vector2(240, 320), empty.Position);

            // The same point as a Pressed touch moves tile 3 into the slot.
            board.PerformSwap(new TouchLocation(1, TouchLocationState.Pressed, new Vector2(120, 400)));
            Assert.Equal(new Vector2(240, 320), three.Position);
            Assert.Equal(new Vector2(0, 320), empty.Position);
        }
    }
}
