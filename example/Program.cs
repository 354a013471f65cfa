/*
 * Sets the shared Pubvar.accWeb client before frmDemo is created, then runs that form as the main
 * window on an STA thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AccessWeb;
using CCS2012;

namespace CCS2012Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            //宿主程序设置服务器访问对象: 这里是 stubs/ 中的替身, 读取示例的数据文件
            Pubvar.accWeb = new AccessWebClient(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo-data.xml"));
            Application.Run(new frmDemo());
        }
    }
}
