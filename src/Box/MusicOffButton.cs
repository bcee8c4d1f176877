/*
 * Draws a button that shows the music-off texture at its position, loaded by asset name through
 * the box's content manager.
 */
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Zenrovex.MobileGames.SlidingLib.Box
{
    /// <summary>
    /// MusicOffButton class apply the button to turn the music off. 
    /// </summary>
    public class MusicOffButton : AbstractBox
    {
        #region Constructors

        public MusicOffButton(int width, int height)
            : base(width, height)
        {
        }

        public MusicOffButton(float x, float y, int width, int height)
            : base(x, y, width, height)
        {
        }

        /// <summary>
        /// This is the only constructor here that passes a content manager, which Draw relies on to
        /// load its texture.
        /// </summary>
        public MusicOffButton(ContentManager content, float x, float y, int width, int height)
            : base(content, x, y, width, height)
        {
        }

        #endregion

        #region Override methods

        /// <summary>
        /// This method is the overriden of AbstractBox's Draw method.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draw begins and ends its own batch, so the caller must not already have a batch open
            // on the same SpriteBatch.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            // The texture is requested on every draw, and the ContentManager returns its cached
            // copy after the first load.
            var music = content.Load<Texture2D>("music.off");
            spriteBatch.Draw(music, position, Color.White);
            spriteBatch.End();
        }

        #endregion

        #region private methods

        private void DrawText(SpriteBatch spriteBatch, SpriteFont spriteFont, string text)
        {
            spriteBatch.Begin();
            // Find the center of the string
            var origin = spriteFont.MeasureString(text) / 2;
            // Width and height are halved with integer division, so a box at (100, 40) sized 80 by
            // 60 centres its text at (140, 70).
            Vector2 fontPosition = new Vector2(position.X + (width / 2), position.Y + (height / 2));

            // Draw the string
            spriteBatch.DrawString(spriteFont, text, fontPosition, Color.White, 0, origin, 1.0f, SpriteEffects.None, 0.5f);
            spriteBatch.End();
        }
        #endregion
    }
}
