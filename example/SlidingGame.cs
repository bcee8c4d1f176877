/*
 * A MonoGame game that builds a sliding board from the caller's option and forwards mouse and
 * touch input to it. The constructor sizes the window, and LoadContent then gives the option the
 * graphics device and content manager, asks the factory for the board, starts a game and puts
 * three buttons in the strip under the board. Update gathers touches plus one synthetic touch from
 * the left mouse button. Every touch goes to the board's swap, and only fresh presses reach the
 * buttons. board is null until LoadContent has run, so Update and Draw depend on that order.
 */
using System.Collections.Generic;
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Zenrovex.MobileGames.SlidingLib.Box;
using Zenrovex.MobileGames.SlidingLib.DataObject;
using Zenrovex.MobileGames.SlidingLib.Enum;
using Zenrovex.MobileGames.SlidingLib.Factory;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Zenrovex.MobileGames.SlidingLib.Example
{
    /// <summary>
    /// A 480 by 800 window: the board on top, the play, reset and music buttons in the strip under it.
    /// </summary>
    public class SlidingGame : Game
    {
        public const int BoardWidth = 480;

        /// <summary>
        /// Also the y where the button strip starts, since the buttons are placed at this height.
        /// </summary>
        public const int BoardHeight = 640;

        /// <summary>
        /// Three square buttons of 160 fill the 480 width exactly, at x = 0, 160 and 320.
        /// </summary>
        private const int ButtonSize = 160;

        private readonly GameCreateOption option;

        private SpriteBatch spriteBatch;

        private AbstractGameBoard board;

        /// <summary>
        /// The left button's state in the previous frame, so a press is reported as Pressed on its
        /// first frame and as Moved after that.
        /// </summary>
        private bool mouseWasPressed;

        public SlidingGame(GameCreateOption option)
        {
            this.option = option;
            GraphicsDeviceManager graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = BoardWidth;
            // 640 for the board plus 160 for the buttons gives the 800-high window.
            graphics.PreferredBackBufferHeight = BoardHeight + ButtonSize;
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            option.GraphicsDevice = GraphicsDevice;
            option.Content = Content;
            // For a refused level such as VeryHard this throws ArgumentException, which Program
            // catches.
            board = GameBoardFactory.CreateGame(option);
            board.NewGame();
            board.PlayButton = new PlayButton(Content, 0, BoardHeight, ButtonSize, ButtonSize);
            board.ResetButton = new ResetButton(Content, ButtonSize, BoardHeight, ButtonSize, ButtonSize);
            board.MusicButton = CreateMusicButton();
        }

        /// <summary>
        /// Each music state has its own button class, so the button is rebuilt to show the current
        /// state rather than updated in place.
        /// </summary>
        private AbstractBox CreateMusicButton()
        {
            if (board.MusicState == MusicState.On)
            {
                return new MusicOnButton(Content, 2 * ButtonSize, BoardHeight, ButtonSize, ButtonSize);
            }
            return new MusicOffButton(Content, 2 * ButtonSize, BoardHeight, ButtonSize, ButtonSize);
        }

        protected override void Update(GameTime gameTime)
        {
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                Exit();
            }

            // DesktopGL does not turn the mouse into touches, so the left button stands in for a finger.
            List<TouchLocation> touches = new List<TouchLocation>(TouchPanel.GetState());
            MouseState mouse = Mouse.GetState();
            bool mousePressed = mouse.LeftButton == ButtonState.Pressed;
            if (mousePressed)
            {
                TouchLocationState state = mouseWasPressed ? TouchLocationState.Moved : TouchLocationState.Pressed;
                touches.Add(new TouchLocation(0, state, new Vector2(mouse.X, mouse.Y)));
            }
            mouseWasPressed = mousePressed;

            foreach (TouchLocation touch in touches)
            {
                // Every touch is offered to the board, Moved ones included; the swap test shows a
                // Moved touch leaves tiles in place.
                board.PerformSwap(touch);
                // Buttons react only to Pressed, so holding the mouse on the music button toggles
                // it once, not once per frame.
                if (touch.State != TouchLocationState.Pressed)
                {
                    continue;
                }

                int x = (int)touch.Position.X;
                int y = (int)touch.Position.Y;
                // The else-if chain lets a single press trigger at most one button.
                if (board.PlayButton.IsInRange(x, y))
                {
                    board.NewGame();
                }
                else if (board.ResetButton.IsInRange(x, y))
                {
                    board.Reset();
                }
                else if (board.MusicButton.IsInRange(x, y))
                {
                    // Flip the state first, because CreateMusicButton reads it to pick the new
                    // button.
                    board.MusicState = board.MusicState == MusicState.On ? MusicState.Off : MusicState.On;
                    board.MusicButton = CreateMusicButton();
                }
            }

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            // The board is drawn before the buttons, so the buttons are painted over anything the
            // board draws in the strip.
            board.Draw(spriteBatch);
            board.PlayButton.Draw(spriteBatch);
            board.ResetButton.Draw(spriteBatch);
            board.MusicButton.Draw(spriteBatch);
            base.Draw(gameTime);
        }
    }
}
