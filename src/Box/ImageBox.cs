/*
 * Draws one picture for the box in its own sprite batch. The picture is the apple asset named by
 * the box text, or the box's texture2d when that is set.
 */
using Zenrovex.MobileGames.SlidingLib.Abstract;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zenrovex.MobileGames.SlidingLib.Box
{
    public class ImageBox : AbstractBox
    {
        public ImageBox(int width, int height) : base(width, height)
        {
        }

        public ImageBox(float x, float y, int width, int height) : base(x, y, width, height)
        {
        }

        public ImageBox(ContentManager content, float x, float y, int width, int height) : base(content, x, y, width, height)
        {
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

            // Text "5" loads "apple.5". The load comes first, so the asset must exist even if
            // texture2d then replaces it.
            var numImage = $"apple.{text}";
            Texture2D boxImage = content.Load<Texture2D>(numImage);

            if (texture2d != null)
            {
                boxImage = texture2d;
            }


            spriteBatch.Draw(boxImage, position, Color.White);

            spriteBatch.End();

          
        }
    }
}
