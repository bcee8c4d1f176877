using System;
using System.IO;
using Zenrovex.MobileGames.SlidingLib.DataObject;
using Zenrovex.MobileGames.SlidingLib.Enum;

namespace Zenrovex.MobileGames.SlidingLib.Example
{
    /// <summary>
    /// Starts the game: Example [level] [rows cols | image.png]. The level defaults to Easy.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            GameCreateOption option = new GameCreateOption();
            option.GameLevel = System.Enum.Parse<GameEnum>(args.Length > 0 ? args[0] : "Easy", true);
            option.ActualWidth = SlidingGame.BoardWidth;
            option.ActualHeight = SlidingGame.BoardHeight;
            if (option.GameLevel == GameEnum.Custom)
            {
                option.NoOfRows = int.Parse(args[1]);
                option.NoOfCols = int.Parse(args[2]);
            }
            if (option.GameLevel == GameEnum.Picture && args.Length > 1)
            {
                option.SourceImageStream = File.OpenRead(args[1]);
            }

            try
            {
                using (SlidingGame game = new SlidingGame(option))
                {
                    game.Run();
                }
                return 0;
            }
            catch (ArgumentException e)
            {
                // The factory refuses the level while the game loads, before its loop starts.
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
