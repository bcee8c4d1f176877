/*
 * Graphics tests that need a real device: they check how a picture is cut into tiles and what Draw
 * renders. GameFixture builds one MonoGame Game per test class through IClassFixture, and the
 * tests share its GraphicsDevice and Content. Each test builds its board through BoardTests.Create
 * and reads the result back from GPU textures.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Zenrovex.MobileGames.SlidingLib.Common;
using Zenrovex.MobileGames.SlidingLib.DataObject;
using Zenrovex.MobileGames.SlidingLib.Enum;

namespace Zenrovex.MobileGames.SlidingLib.Tests
{
    /// <summary>
    /// A MonoGame game run for one frame, for its GraphicsDevice and Content. Needs a display:
    /// xvfb-run stands in for one.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public readonly Game Game = new Game();

        public GameFixture()
        {
            // The manager registers itself with the game, so the returned object does not need to
            // be kept.
            new GraphicsDeviceManager(Game);
            Game.Content.RootDirectory = "Content";
            // Running one frame initializes the game, which creates the GraphicsDevice the tests
            // use.
            Game.RunOneFrame();
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    public class GraphicsTests : IClassFixture<GameFixture>
    {
        private readonly Game game;

        public GraphicsTests(GameFixture fixture)
        {
            game = fixture.Game;
        }

        [Fact]
        public void PictureTilesShowTheirPartOfTheImage()
        {
            // Red and green hold x and y modulo 256, and blue holds x / 256 and y / 256. Blue
            // takes only the values 0, 16, 32, 64, 80 and 96, so every pixel of the 480 by 640
            // image is unique, and a tile cut from the wrong place cannot match.
            Color[] image = new Color[480 * 640];
            for (int i = 0; i < image.Length; i++)
            {
                int x = i % 480, y = i / 480;
                image[i] = new Color(x % 256, y % 256, x / 256 * 64 + y / 256 * 16);
            }
            Texture2D source = new Texture2D(game.GraphicsDevice, 480, 640);
            source.SetData(image);
            MemoryStream png = new MemoryStream();
            source.SaveAsPng(png, 480, 640);
            // Rewind so that the board reads the PNG from its start.
            png.Position = 0;

            AbstractGameBoard board = BoardTests.Create(GameEnum.Picture,
                new GameCreateOption { SourceImageStream = png, GraphicsDevice = game.GraphicsDevice });
            board.Reset();

            foreach (AbstractBox tile in BoardTests.Tiles(board))
            {
                Color[] part = new Color[240 * 160];
                tile.Texture.GetData(part);
                // Pixel i of a 240 by 160 Picture tile is column i % 240 and row i / 240, offset
                // by the tile's position, in the 480-wide source.
                Color[] expected = Enumerable.Range(0, part.Length)
                    .Select(i => image[(int)tile.Position.X + i % 240 + ((int)tile.Position.Y + i / 240) * 480])
                    .ToArray();
                Assert.Equal(expected, part);
            }
        }

        [Fact]
        public void DrawShowsColouredNumberedTilesAndAClearSlot()
        {
            // Content is passed so the board can load what it needs to draw numbers.
            AbstractGameBoard board = BoardTests.Create(GameEnum.Easy, new GameCreateOption { Content = game.Content });
            board.Reset();

            // Drawing goes to an offscreen target so its pixels can be read back with GetData.
            RenderTarget2D target = new RenderTarget2D(game.GraphicsDevice, 480, 640);
            game.GraphicsDevice.SetRenderTarget(target);
            game.GraphicsDevice.Clear(Color.Transparent);
            board.Draw(new SpriteBatch(game.GraphicsDevice));
            game.GraphicsDevice.SetRenderTarget(null);
            Color[] shown = new Color[480 * 640];
            target.GetData(shown);

            Func<int, int, int, int, Color[]> area = (left, top, width, height) =>
                Enumerable.Range(0, width * height).Select(i => shown[left + i % width + (top + i / width) * 480]).ToArray();
            foreach (AbstractBox tile in BoardTests.Tiles(board))
            {
                int left = (int)tile.Position.X, top = (int)tile.Position.Y;
                BoxAppearanaceInfo colours = (BoxAppearanaceInfo)BoardTests.Field(tile, typeof(AbstractBox), "boxAppearanceInfo");
                // The top 20 pixel rows of each tile must be solid fill colour.
                Assert.All(area(left, top, 240, 20), pixel => Assert.Equal(colours.FilledColor, pixel));
                // The number is expected somewhere in the 40 by 40 block at the tile's centre, at
                // offsets 100 to 140 across and 60 to 100 down.
                Assert.Contains(area(left + 100, top + 60, 40, 40), pixel => pixel == colours.FontColor);
            }
            // Nothing may be drawn over the empty slot at (240, 480).
            Assert.All(area(240, 480, 240, 160), pixel => Assert.Equal(Color.Transparent, pixel));
        }
    }
}
