/*
 * A Label subclass that adds no behavior of its own.
 */
using System.Windows.Forms;

namespace CCSControl
{
    public class DalberoLabel : Label
    {
    }
}
