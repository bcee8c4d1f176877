/*
 * Builds a sliding-puzzle board whose tiles are image boxes, each labelled with the counter value
 * it is given.
 */
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Zenrovex.MobileGames.SlidingLib.Box;
using Zenrovex.MobileGames.SlidingLib.Enum;
using Microsoft.Xna.Framework;

namespace Zenrovex.MobileGames.SlidingLib.Board
{
    /// <summary>
    /// ImageGameBoard class is the game board with images. 
    /// </summary> 
    public class ImageGameBoard : AbstractGameBoard
    {
        public ImageGameBoard(int noOfRows, int noOfCols, int width, int height)
            : base(noOfRows, noOfCols, width, height)
        { }
        public override AbstractBox CreateBox(int x, int y, int counter)
        {           
            // The x and y passed in are board-relative, so adding Left and Top moves each box into
            // screen coordinates.
            var box = new ImageBox(x + Left, y + Top, boxWidth, boxHeight);
            // A counter of 5 gives the box the text "5".
            box.Text = counter.ToString();
            return box;
        }
    }
}
