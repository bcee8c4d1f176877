/*
 * Holds a fill colour and a font colour as plain settable properties. AbstractBox takes one of
 * these from the shared helper whenever a box is constructed.
 */
using Microsoft.Xna.Framework;

namespace Zenrovex.MobileGames.SlidingLib.Common
{
    public class BoxAppearanaceInfo
    {
        private Color filledColor;

        private Color fontColor;


        public Color FilledColor
        {
            get
            {
                return filledColor;
            }
            set
            {
                filledColor = value;
            }
        }

        public Color FontColor
        {
            get
            {
                return fontColor;
            }
            set
            {
                fontColor = value;
            }
        }
    }
}
