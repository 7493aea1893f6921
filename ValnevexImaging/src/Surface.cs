/*
 * A width by height grid of ColorBgra pixels, each read and written through the [x, y] indexer.
 */
namespace Valnevex.Imaging
{
    public class Surface
    {
        /// <summary>
        /// Rows first, so an entry is [y, x].
        /// </summary>
        private ColorBgra[,] m_Pixels;

        public Surface(int width, int height)
        {
            this.m_Pixels = new ColorBgra[height, width];
        }

        public int Width { get { return this.m_Pixels.GetLength(1); } }
        public int Height { get { return this.m_Pixels.GetLength(0); } }

        public ColorBgra this[int x, int y]
        {
            get { return this.m_Pixels[y, x]; }
            set { this.m_Pixels[y, x] = value; }
        }
    }
}
