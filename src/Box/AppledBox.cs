/*
 * Shows an apple picture picked by the box text, drawn untinted at the box position inside a
 * sprite batch that Draw begins and ends itself. A texture already set on the box, texture2d,
 * takes the place of that picture.
 */
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zenrovex.MobileGames.SlidingLib.Box
{
    public class AppledBox : AbstractBox
    {
        public AppledBox(int width, int height) : base(width, height)
        {
        }

        public AppledBox(float x, float y, int width, int height) : base(x, y, width, height)
        {
        }

        public AppledBox(ContentManager content, float x, float y, int width, int height) : base(content, x, y, width, height)
        {
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

            // The asset name joins "apple." with the text, so text "3" loads "apple.3". The load
            // runs before the texture2d check, so that asset must exist even when texture2d
            // replaces it.
            var numImage = $"apple.{text}";
            Texture2D boxImage = content.Load<Texture2D>(numImage);

            if (texture2d != null)
            {
                boxImage = texture2d;
            }


            spriteBatch.Draw(boxImage, position, Color.White);

            spriteBatch.End();

        }
        private void DrawText(SpriteBatch spriteBatch, SpriteFont spriteFont, string text)
        {
            spriteBatch.Begin();

            // Origin is half the measured string, so the text's middle lands on the box centre;
            // with position.X 10 and width 75, the centre X is 10 + 37 = 47, because width / 2 is
            // integer division.
            Vector2 origin = spriteFont.MeasureString(text) / 2;
            Vector2 fontPosition = new Vector2(position.X + width / 2, position.Y + height / 2);
            spriteBatch.DrawString(
                spriteFont,
                text,
                fontPosition,
                Color.White,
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
