/*
 * Names the program and its version, read from the assembly, and closes with OK.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ImageWorx
{
    /// <summary>
    /// A fixed-size modal box, opened with ShowDialog, that shows one label and one OK button.
    /// </summary>
    public class AboutBox : Form
    {
        private Label m_NameLabel;
        private Button m_OkButton;

        public AboutBox()
        {
            // The label shows the name and version of whichever assembly holds this form, joined
            // by a space.
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            m_NameLabel = new Label();
            m_NameLabel.Location = new Point(12, 12);
            m_NameLabel.Size = new Size(220, 20);
            m_NameLabel.Text = assemblyName.Name + " " + assemblyName.Version;
            m_OkButton = new Button();
            // With DialogResult set, clicking OK closes a box shown with ShowDialog and returns
            // OK, so no Click handler is needed; AcceptButton gives Enter the same effect.
            m_OkButton.DialogResult = DialogResult.OK;
            m_OkButton.Location = new Point(157, 40);
            m_OkButton.Text = "OK";
            this.AcceptButton = m_OkButton;
            this.ClientSize = new Size(244, 75);
            this.Controls.Add(m_NameLabel);
            this.Controls.Add(m_OkButton);
            // The fixed border and the hidden minimize and maximize buttons keep the 244 by 75
            // client area the controls are laid out for.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About ImageWorx";
        }
    }
}
