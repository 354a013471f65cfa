/*
 * A TextBox subclass that adds no behavior of its own.
 */
using System.Windows.Forms;

namespace CCSControl
{
    public class DalberoTextBox : TextBox
    {
    }
}
