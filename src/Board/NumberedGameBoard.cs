/*
 * Supplies a board whose tiles are NumberBox objects, each placed at its grid offset shifted by
 * the board's Left and Top and labelled with its 1-based counter, so 4 rows by 2 columns gives
 * labels 1 to 7.
 */
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Zenrovex.MobileGames.SlidingLib.Box;
using Microsoft.Xna.Framework;

namespace Zenrovex.MobileGames.SlidingLib.Board
{
    public class NumberedGameBoard : AbstractGameBoard
    {
        public NumberedGameBoard(int noOfRows, int noOfCols, int width, int height)
            : base(noOfRows, noOfCols, width, height)
        {
        }

        public override AbstractBox CreateBox(int x, int y, int counter)
        {
            AbstractBox abNumberedBox = new NumberBox(x + Left, y + Top, this.boxWidth, this.boxHeight);
            abNumberedBox.Text = counter.ToString();
            return abNumberedBox;
        }
    }
}
