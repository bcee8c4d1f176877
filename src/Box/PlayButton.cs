/*
 * A play button drawn as the "button.play" picture at the box position, untinted, in a sprite
 * batch that Draw begins and ends on its own.
 */
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zenrovex.MobileGames.SlidingLib.Box
{
    public class PlayButton : AbstractBox
    {
        public PlayButton(int width, int height) : base(width, height)
        {
        }

        public PlayButton(float x, float y, int width, int height) : base(x, y, width, height)
        {
        }

        public PlayButton(ContentManager content, float x, float y, int width, int height) : base(content, x, y, width, height)
        {
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

            // The asset is looked up by name on each call. Draw never writes the box text.
            Texture2D boxImage = content.Load<Texture2D>("button.play");

            spriteBatch.Draw(boxImage, position, Color.White);

            spriteBatch.End();
            
        }
        private void DrawText(SpriteBatch spriteBatch, SpriteFont spriteFont, string text)
        {
            spriteBatch.Begin();

            // Centring works by putting half the measured string size at the box centre. A box at
            // (20, 40) sized 80×60 centres text at (60, 70).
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
