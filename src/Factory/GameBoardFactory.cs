/*
 * Maps a requested level to a board with a fixed grid size, or to caller-chosen rows and columns
 * for Custom, then attaches the content manager. For picture levels, an optional image stream is
 * turned into a texture and split into tile-sized pieces that Create later assigns to tiles. The
 * public method only unpacks GameCreateOption and truncates its double sizes to int.
 */
using System;
using System.IO;
using System.Linq;
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Zenrovex.MobileGames.SlidingLib.Board;
using Zenrovex.MobileGames.SlidingLib.Common;
using Zenrovex.MobileGames.SlidingLib.DataObject;
using Zenrovex.MobileGames.SlidingLib.Enum;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zenrovex.MobileGames.SlidingLib.Factory
{
    public class GameBoardFactory
    {
        private static AbstractGameBoard CreateGame
        (
            int rows,
            int cols,
            Stream stream,
            GraphicsDevice graphicsDevice,
            ContentManager contentManager,
            GameEnum level,
            int actualWidth, int actualHeight
        )
        {
            AbstractGameBoard abstractGameBoard = null;
            // Grid arguments are rows then columns: Easy is 4 by 2 (7 tiles), Medium 5 by 3 (14)
            // and Hard 7 by 4 (27).
            switch (level)
            {
                // Both picture levels share a fixed 4 by 2 grid. The image is cut into tiles of
                // BoxWidth by BoxHeight, already computed from the actual size; for example
                // 480x800 gives 240x200 tiles.
                case GameEnum.ForKidApple:
                case GameEnum.Picture:
                    {
                        abstractGameBoard = new ImageGameBoard(4, 2, actualWidth, actualHeight);
                        // Without a stream the texture list stays empty, and Create then leaves
                        // tile textures unset.
                        if (stream != null)
                        {
                            abstractGameBoard.SourceImageTexture = Helper.ImageStreamToTexture2D(graphicsDevice, stream);
                            abstractGameBoard.ImageTextures = Helper.Split(abstractGameBoard.SourceImageTexture, abstractGameBoard.BoxWidth, abstractGameBoard.BoxHeight, out _, out _).ToList();
                        }
                        break;
                    }
                case GameEnum.Easy:
                    {
                        abstractGameBoard = new NumberedGameBoard(4, 2, actualWidth, actualHeight);
                        break;
                    }
                case GameEnum.Medium:
                    {
                        abstractGameBoard = new NumberedGameBoard(5, 3, actualWidth, actualHeight);
                        break;
                    }
                case GameEnum.Hard:
                    {
                        abstractGameBoard = new NumberedGameBoard(7, 4, actualWidth, actualHeight);
                        break;
                    }
                case GameEnum.Custom:
                    {
                        // Rows or columns of zero pass straight through, and the board then keeps
                        // its default 100-pixel tile size along that axis.
                        abstractGameBoard = new NumberedGameBoard(rows, cols, actualWidth, actualHeight);
                        break;
                    }
                default:
                    {
                        // Reached for any GameEnum value without a case, so no null board is
                        // returned.
                        throw new ArgumentException("Level not supported.");
                    }
            }

            // Set after the switch so that every branch's board gets it. Create copies it into
            // each tile.
            abstractGameBoard.Content = contentManager;

            return abstractGameBoard;
        }

        /// <summary>
        /// Casting truncates, so an ActualWidth of 479.9 becomes 479 and tile sizes are computed
        /// from that.
        /// </summary>
        public static AbstractGameBoard CreateGame(GameCreateOption gameCreationOption)
        {
            return CreateGame
            (
                gameCreationOption.NoOfRows,
                gameCreationOption.NoOfCols,
                gameCreationOption.SourceImageStream,
                gameCreationOption.GraphicsDevice,
                gameCreationOption.Content,
                gameCreationOption.GameLevel,
                (int)gameCreationOption.ActualWidth,
                (int)gameCreationOption.ActualHeight
            );
        }
    }
}
