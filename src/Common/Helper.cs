/*
 * Shared helpers for the sliding game. One lazily created instance holds twelve fill colours, each
 * paired with a font colour, and a Random that picks among them. Static methods turn an image
 * stream into a texture and cut a texture into equal tiles. Callers reach the colour methods
 * through GetInstance; the texture methods need no instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Zenrovex.MobileGames.SlidingLib.Common
{
    public class Helper
    {
        /// <summary>
        /// Set by the first GetInstance call. Later calls return this same object, so every caller
        /// shares its Random and colour lists.
        /// </summary>
        private static Helper instance;

        /// <summary>
        /// colors and fontColors are parallel: index i of one pairs with index i of the other, so
        /// FillColors must always add to both in step.
        /// </summary>
        private List<Color> colors;
        private List<Color> fontColors;
        private Random random;

        private Helper()
        {
            colors = new List<Color>();
            fontColors = new List<Color>();
            FillColors();
            random = new Random();
        }

        /// <summary>
        /// Adds twelve pairs. Nine get a white font; Yellow and White get green, and HotPink gets
        /// black.
        /// </summary>
        private void FillColors()
        {
            colors.Add(Color.DarkOliveGreen);
            fontColors.Add(Color.White);
            
            colors.Add(Color.DarkOrange);
            fontColors.Add(Color.White);

            colors.Add(Color.Orange);
            fontColors.Add(Color.White);
            
            colors.Add(Color.Red);
            fontColors.Add(Color.White);

            colors.Add(Color.Purple);
            fontColors.Add(Color.White);
            
            colors.Add(Color.Blue);
            fontColors.Add(Color.White);

            colors.Add(Color.Yellow);
            fontColors.Add(Color.Green);

            colors.Add(Color.YellowGreen);
            fontColors.Add(Color.White);
            
            colors.Add(Color.Green);
            fontColors.Add(Color.White);

            colors.Add(Color.Gold);
            fontColors.Add(Color.White);

            colors.Add(Color.HotPink);
            fontColors.Add(Color.Black);

            colors.Add(Color.White);
            fontColors.Add(Color.Green);
        }

    

        public static Helper GetInstance()
        {
            if (instance == null)
            {
                instance = new Helper();
            }
            return instance;
        }

        public BoxAppearanaceInfo GetNextAppearnace()
        {
            // Any of the twelve pairs is equally likely, so two calls in a row can return the same
            // pair.
            int position = random.Next(colors.Count);
            BoxAppearanaceInfo appearanaceInfo = new BoxAppearanaceInfo();
            appearanaceInfo.FilledColor = colors[position];
            appearanaceInfo.FontColor = fontColors[position];

            return appearanaceInfo;
        }

        /// <summary>
        /// This returns only a fill colour, drawn from the fills of GetNextAppearnace whose font
        /// colour is white.
        /// </summary>
        public Color GetNextColorForWhiteFont()
        {
            // The indexed Where keeps colors[i] only when fontColors[i] is white. With the pairs
            // above that leaves nine, so Random.Next(9) yields 0 to 8. The filtered list is
            // rebuilt on every call.
            List<Color> whiteFontColors = colors.Where((color, position) => fontColors[position] == Color.White).ToList();
            return whiteFontColors[random.Next(whiteFontColors.Count)];
        }

        public static Texture2D ImageStreamToTexture2D(GraphicsDevice graphicsDevice, Stream imageStream)
        {
            // Decodes the stream into a new texture on the given device.
            return Texture2D.FromStream(graphicsDevice, imageStream);
        }


        /// <summary>
        /// Cuts a texture into partWidth×partHeight pieces. Parts running past the right or bottom
        /// edge are padded with transparent pixels. xCount and yCount report the grid size, and a
        /// zero part size throws DivideByZeroException at the count step.
        /// </summary>
        public static Texture2D[] Split(Texture2D original, int partWidth, int partHeight, out int xCount, out int yCount)
        {
            // Ceiling division: a 250-wide image in 100-wide parts gives 2 + 1 = 3 columns, the
            // last holding 50 real pixels.
            xCount = original.Width / partWidth
               + (original.Width % partWidth == 0 ? 0 : 1);

            yCount = original.Height / partHeight
               + (original.Height % partHeight == 0 ? 0 : 1);

            Texture2D[] textures = new Texture2D[xCount * yCount];

            int partSize = partWidth * partHeight;

            Color[] data = new Color[original.Width * original.Height];
            // GetData copies all pixels row by row, so pixel (px, py) sits at px + py *
            // original.Width.
            original.GetData<Color>(data);

            int idx = 0;
            // Columns form the outer loop, so the result runs column by column: the part in column
            // c, row r is at index c * yCount + r.
            for (int x = 0; x < xCount * partWidth; x += partWidth)
            {
                for (int y = 0; y < yCount * partHeight; y += partHeight)
                {
                    // Every part is a new full-size texture, including edge parts that are partly
                    // padding.
                    Texture2D texture = new Texture2D(original.GraphicsDevice, partWidth, partHeight);
                    Color[] partData = new Color[partSize];

                    for (int i = 0; i < partHeight; i++)
                    {
                        for (int j = 0; j < partWidth; j++)
                        {
                            // calculate the 1d index of this 2d coordinates
                            int di = j + (i * partWidth);

                            // check if we are outside the original texture size
                            if (y + i >= original.Height || x + j >= original.Width)
                            {
                                // if so, set the texture to be transparent!
                                partData[di] = Color.Transparent;
                            }
                            else
                            {
                                // else, fill it!
                                partData[di] = data[x + j + ((y + i) * original.Width)];
                            }
                        }
                    }

                    // set the data for the sub-texture
                    texture.SetData<Color>(partData);

                    // add it to the result
                    textures[idx++] = texture;
                }
            }

            return textures;
        }
    }
}
