/*
 * Carries every input the factory's public CreateGame reads: grid size, level, an optional source
 * image stream with its graphics device, the content manager, and the target size, which is
 * truncated to whole pixels.
 */
using System.IO;
using Zenrovex.MobileGames.SlidingLib.Enum;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zenrovex.MobileGames.SlidingLib.DataObject
{
    public class GameCreateOption
    {
        public int NoOfRows { get; set; }

        public int NoOfCols { get; set; }

        public Stream SourceImageStream { get; set; }

        public GraphicsDevice GraphicsDevice { get; set; }

        public ContentManager Content { get; set; }

        public GameEnum GameLevel { get; set; }

        public double ActualWidth { get; set; }

        public double ActualHeight { get; set; }
    }
}
