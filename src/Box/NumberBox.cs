/*
 * A numbered tile. Draw first fills the box with its appearance fill colour in one batch, then
 * writes the text centred in the font colour in a second batch. Because the text batch ends after
 * the fill batch, the text is flushed later and sits on top.
 */
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zenrovex.MobileGames.SlidingLib.Box
{
    public class NumberBox : AbstractBox
    {
        public NumberBox(int width, int height) : base(width, height)
        {
        }

        public NumberBox(float x, float y, int width, int height) : base(x, y, width, height)
        {
        }

        public NumberBox(ContentManager content, float x, float y, int width, int height) : base(content, x, y, width, height)
        {
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            Rectangle rectangle = new Rectangle(0, 0, width, height);

            // WhiteBox is tinted by FilledColor, and white multiplied by a tint gives the tint
            // itself. The source rectangle (0, 0, width, height) sets how much of the texture is
            // drawn.
            Texture2D boxImage = content.Load<Texture2D>("WhiteBox");


            spriteBatch.Draw(boxImage, position, rectangle, boxAppearanceInfo.FilledColor);

            spriteBatch.End();

            SpriteFont spriteFont = content.Load<SpriteFont>("SpriteFont1");

            // Boxes narrower than 100 switch to SpriteFont2. SpriteFont1 is still loaded first in
            // that case.
            if(width < 100)
            {
                spriteFont = content.Load<SpriteFont>("SpriteFont2");
            }

            // Null or empty text leaves only the coloured box.
            if (!string.IsNullOrEmpty(text))
            {
                DrawText(spriteBatch, spriteFont, text);
            }
        }

        private void DrawText(SpriteBatch spriteBatch, SpriteFont spriteFont, string text)
        {
            spriteBatch.Begin();

            // Origin is half the string size, so the string is centred on the box centre; a box at
            // (0, 0) with width 99 centres at X 49.
            Vector2 origin = spriteFont.MeasureString(text) / 2;
            Vector2 fontPosition = new Vector2(position.X + width / 2, position.Y + height / 2);
            spriteBatch.DrawString(
                spriteFont,
                text,
                fontPosition,
                boxAppearanceInfo.FontColor,
                0f,
                origin,
                1f,
                SpriteEffects.None,
                0.5f
                );
            spriteBatch.End();
        }
    }
}
