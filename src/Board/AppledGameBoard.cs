/*
 * Supplies a board whose tiles are AppledBox objects, each placed at its grid offset plus the
 * board's Left and Top, sized to one tile and labelled with its 1-based number.
 */
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Zenrovex.MobileGames.SlidingLib.Box;

namespace Zenrovex.MobileGames.SlidingLib.Board
{
    public class AppledGameBoard : AbstractGameBoard
    {
        public AppledGameBoard(int noOfRows, int noOfCols, int width, int height)
            : base(
            noOfRows, noOfCols, width, height)
        {
        }

        public override AbstractBox CreateBox(int x, int y, int counter)
        {
            AbstractBox abBox = new AppledBox(x + Left, y + Top, this.boxWidth, this.boxHeight);
            abBox.Text = counter.ToString();
            return abBox;
        }
    }
}
