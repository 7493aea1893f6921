/*
 * Shows a whole picture, scaled to fit the window. The caller keeps and disposes the picture.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImageWorx
{
    public class ViewForm : Form
    {
        private PictureBox m_PictureBox;

        public ViewForm(Image image)
        {
            m_PictureBox = new PictureBox();
            m_PictureBox.Dock = DockStyle.Fill;
            m_PictureBox.Image = image;
            m_PictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(m_PictureBox);
            this.Text = "View";
        }
    }
}
