using System.Windows.Forms;

namespace EasyFormula
{
    /// <summary>
    /// Base of the program's forms: right to left.
    /// </summary>
    public class LocalForm : Form
    {
        public LocalForm()
        {
            RightToLeft = RightToLeft.Yes;
        }
    }
}
