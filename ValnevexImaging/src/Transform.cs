/*
 * Holds one set of batch settings for pictures: the target size and how it is applied, a caption
 * with its font and corner, the output format and quality, a rename pattern with a starting
 * number, and a rotation. Each property reads and writes its own field and checks nothing, so any
 * validation falls to the code that uses these settings.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Valnevex.Imaging
{
    public class Transform
    {
        public enum Resize { MaintainAspectRatio, AbsoluteSizing }
        public enum Location { Top_Left, Bottom_Left, Top_Right, Bottom_Right }

        /// <summary>
        /// Starts as Size.Empty, which is 0 by 0, until a caller sets Size.
        /// </summary>
        private Size m_Size = Size.Empty;
        private Location m_TextLocation;
        private string m_Text;
        private Font m_Font;
        private Resize m_SizeMode;
        /// <summary>
        /// Defaults to 100; the setter takes any int and does not clamp it to a range.
        /// </summary>
        private int m_Quality = 100;
        private ImageFormat m_Format;
        private string m_Rename;
        /// <summary>
        /// Numbering defaults to 1 rather than 0.
        /// </summary>
        private int m_StartingSuffix = 1;
        /// <summary>
        /// Defaults to 0; no unit or range is enforced here.
        /// </summary>
        private int m_Rotate;

        public Resize SizeMode { get { return this.m_SizeMode; } set { this.m_SizeMode = value; } }
        public Size Size { get { return this.m_Size; } set { this.m_Size = value; } }

        public Location TextLocation { get { return this.m_TextLocation; } set { this.m_TextLocation = value; } }
        public string Text { get { return this.m_Text; } set { this.m_Text = value; } }
        public Font Font { get { return this.m_Font; } set { this.m_Font = value; } }

        public ImageFormat Format { get { return this.m_Format; } set { this.m_Format = value; } }
        public int Quality { get { return this.m_Quality; } set { this.m_Quality = value; } }

        public string Rename { get { return this.m_Rename; } set { this.m_Rename = value; } }
        public int StartingSuffix { get { return this.m_StartingSuffix; } set { this.m_StartingSuffix = value; } }

        public int Rotate { get { return this.m_Rotate; } set { this.m_Rotate = value; } }
    }
}
