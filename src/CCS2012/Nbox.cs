/*
 * Text box for numbers: its KeyPress handler drops every typed character except digits, control
 * keys, '.' and '-'.
 */
using System.Windows.Forms;

namespace CCS2012
{
  /// <summary>
  /// 输入的数字
  /// </summary>
  public class Nbox : TTbox
  {
    public Nbox()
    {
      this.textBox1.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
      Type = "N";
    }

    private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-';
    }
  }
}
