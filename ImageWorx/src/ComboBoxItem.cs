/*
 * An entry of a ComboBox: the combo shows its text, and Tag gives back the value it stands for.
 */
namespace ImageWorx
{
    public class ComboBoxItem
    {
        private string m_Text;
        private object m_Tag;

        public ComboBoxItem(string text, object tag)
        {
            m_Text = text;
            m_Tag = tag;
        }

        public object Tag { get { return m_Tag; } }

        public override string ToString()
        {
            return m_Text;
        }
    }
}
