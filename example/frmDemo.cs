/*
 * Hosts two filter panels side by side with a read-only text box under them. Each panel raises
 * ButtonOK, and the matching handler reads that panel's current choice and overwrites txtResult
 * with it, so only the last panel confirmed is shown.
 */
using System.Windows.Forms;
using CCS2012;

namespace CCS2012Example
{
    /// <summary>
    /// 左边是 2.0 版的筛选器(设置来自 FilterFile\frmDemo.json), 右边是 1.0 版的筛选器(参数来自服务器)
    /// </summary>
    public class frmDemo : Form
    {
        private FilterPanel20 filterPanel201;
        private FilterPanel filterPanel1;
        private TextBox txtResult;

        public frmDemo()
        {
            InitializeComponent();
        }

        private void filterPanel201_ButtonOK()
        {
            SeekCondition tCondition = filterPanel201.getChooseValue20();
            txtResult.Text = "FilterPanel20 条件: " + tCondition.getWhereStr() + "\r\n汇总: " + tCondition.Groupfield;
        }

        private void filterPanel1_ButtonOK()
        {
            // The chosen values are joined with " | " so that separate values stay apart on one
            // line.
            txtResult.Text = "FilterPanel 值: " + string.Join(" | ", filterPanel1.ChooseValue.ToArray());
        }

        private void InitializeComponent()
        {
            this.filterPanel201 = new CCS2012.FilterPanel20();
            this.filterPanel1 = new CCS2012.FilterPanel();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // filterPanel201
            // 
            this.filterPanel201.Location = new System.Drawing.Point(12, 12);
            this.filterPanel201.Name = "filterPanel201";
            this.filterPanel201.VersionString = "20";
            this.filterPanel201.ButtonOK += new CCS2012.FilterPanel20.ButtonOkClickEventHandler(this.filterPanel201_ButtonOK);
            // 
            // filterPanel1
            // 
            this.filterPanel1.Location = new System.Drawing.Point(400, 12);
            this.filterPanel1.Name = "filterPanel1";
            this.filterPanel1.VersionString = "10";
            this.filterPanel1.ButtonOK += new CCS2012.FilterPanel.ButtonOkClickEventHandler(this.filterPanel1_ButtonOK);
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(12, 360);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResult.Size = new System.Drawing.Size(764, 110);
            this.txtResult.TabIndex = 2;
            // 
            // frmDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 482);
            this.Controls.Add(this.filterPanel201);
            this.Controls.Add(this.filterPanel1);
            this.Controls.Add(this.txtResult);
            this.Name = "frmDemo";
            this.Text = "CCS2012 筛选器示例";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
