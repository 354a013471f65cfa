/*
 * A tinted label with centered text that starts hidden; callers show it while data loads and hide
 * it afterwards.
 */
using System.Windows.Forms;

namespace CCSControl
{
    /// <summary>
    /// 读取数据时的提示, optMode = -1 表示读取失败
    /// </summary>
    public class LoadState : Label
    {
        public int optMode = 0;

        public LoadState()
        {
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Text = "正在读取数据...";
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Visible = false;
        }
    }
}
