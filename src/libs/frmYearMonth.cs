/*
 * Small dialog for choosing a year and month. OK and Cancel set DialogResult, and the Enter and
 * Esc keys trigger them. StartPosition is Manual, so the caller must place the form.
 */
using System;
using System.Windows.Forms;

namespace CCS2012.libs
{
    /// <summary>
    /// 选择年月
    /// </summary>
    public class frmYearMonth : Form
    {
        private Label label1;
        private Label label2;
        private NumericUpDown nudYear;
        private NumericUpDown nudMonth;
        private Button btnOK;
        private Button btnEsc;

        public frmYearMonth()
        {
            InitializeComponent();
            // Set after InitializeComponent so the current year and month replace its 1900 and 1
            // defaults. The ranges 1900–9999 and 1–12 keep every value a valid date.
            nudYear.Value = DateTime.Now.Year;
            nudMonth.Value = DateTime.Now.Month;
        }

        /// <summary>
        /// 选中的年月, yyyy-MM
        /// </summary>
        public string YearMonth
        {
            // Day 1 is fixed so every allowed year and month forms a valid date. The result is a
            // four-digit year, a dash and a two-digit month.
            get { return new DateTime((int)nudYear.Value, (int)nudMonth.Value, 1).ToString("yyyy-MM"); }
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nudYear = new System.Windows.Forms.NumericUpDown();
            this.nudMonth = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnEsc = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMonth)).BeginInit();
            this.SuspendLayout();
            // 
            // nudYear
            // 
            this.nudYear.Location = new System.Drawing.Point(12, 12);
            this.nudYear.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudYear.Minimum = new decimal(new int[] { 1900, 0, 0, 0 });
            this.nudYear.Name = "nudYear";
            this.nudYear.Size = new System.Drawing.Size(60, 21);
            this.nudYear.TabIndex = 0;
            this.nudYear.Value = new decimal(new int[] { 1900, 0, 0, 0 });
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(74, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.Text = "年";
            // 
            // nudMonth
            // 
            this.nudMonth.Location = new System.Drawing.Point(94, 12);
            this.nudMonth.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.nudMonth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMonth.Name = "nudMonth";
            this.nudMonth.Size = new System.Drawing.Size(40, 21);
            this.nudMonth.TabIndex = 1;
            this.nudMonth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(136, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.Text = "月";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(12, 44);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(65, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.Location = new System.Drawing.Point(88, 44);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(65, 23);
            this.btnEsc.TabIndex = 3;
            this.btnEsc.Text = "取消";
            // 
            // frmYearMonth
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnEsc;
            this.ClientSize = new System.Drawing.Size(166, 78);
            this.Controls.Add(this.nudYear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudMonth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnEsc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmYearMonth";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "选择年月";
            ((System.ComponentModel.ISupportInitialize)(this.nudYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMonth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
