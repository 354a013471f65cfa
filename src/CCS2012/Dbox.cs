/*
 * Two-picker date-range filter box whose value is both pickers' dates, each in its picker's custom
 * format, joined by a comma, e.g. 2025-03-01,2025-03-31. setValue stores the two defaults and then
 * calls ClearValue, which parses them back into the pickers, so ClearValue needs setValue to have
 * run first.
 */
using System;
using System.Windows.Forms;

namespace CCS2012
{
  /// <summary>
  /// 日期区间 yyyy-MM-dd, 值为 "开始,结束"
  /// </summary>
  public class Dbox : UserControlBox
  {
    private string mDefaultFrom;
    private string mDefaultTo;
    protected Label label1;
    protected Label label2;
    protected DateTimePicker dateTimePicker1;
    protected DateTimePicker dateTimePicker2;
    protected CheckBox checkBox1;

    public Dbox()
    {
      InitializeComponent();
      Type = "D";
    }

    public new bool Check
    {
      get { return base.Check; }
      set
      {
        base.Check = value;
        // When this changes the checkbox, its CheckedChanged handler writes the same value to
        // base.Check again.
        checkBox1.Checked = value;
      }
    }

    public override string getValue()
    {
      return dateTimePicker1.Value.ToString(dateTimePicker1.CustomFormat) + "," + dateTimePicker2.Value.ToString(dateTimePicker2.CustomFormat);
    }

    public override void ClearValue()
    {
      dateTimePicker1.Value = Convert.ToDateTime(mDefaultFrom);
      dateTimePicker2.Value = Convert.ToDateTime(mDefaultTo);
    }

    public void setValue(string sTitle, string dtFrom, string dtTo)
    {
      label1.Text = sTitle;
      checkBox1.Text = sTitle;
      mDefaultFrom = dtFrom;
      mDefaultTo = dtTo;
      ClearValue();
    }

    private void checkBox1_CheckedChanged(object sender, EventArgs e)
    {
      base.Check = checkBox1.Checked;
    }

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
      this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
      this.checkBox1 = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(3, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(41, 12);
      this.label1.TabIndex = 0;
      this.label1.Text = "label1";
      // 
      // checkBox1
      // 
      this.checkBox1.AutoSize = true;
      this.checkBox1.Checked = true;
      this.checkBox1.Location = new System.Drawing.Point(3, 8);
      this.checkBox1.Name = "checkBox1";
      this.checkBox1.Size = new System.Drawing.Size(60, 16);
      this.checkBox1.TabIndex = 1;
      this.checkBox1.Visible = false;
      this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
      // 
      // dateTimePicker1
      // 
      this.dateTimePicker1.CustomFormat = "yyyy-MM-dd";
      this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePicker1.Location = new System.Drawing.Point(90, 4);
      this.dateTimePicker1.Name = "dateTimePicker1";
      this.dateTimePicker1.Size = new System.Drawing.Size(150, 21);
      this.dateTimePicker1.TabIndex = 2;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(70, 35);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(17, 12);
      this.label2.TabIndex = 3;
      this.label2.Text = "至";
      // 
      // dateTimePicker2
      // 
      this.dateTimePicker2.CustomFormat = "yyyy-MM-dd";
      this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePicker2.Location = new System.Drawing.Point(90, 31);
      this.dateTimePicker2.Name = "dateTimePicker2";
      this.dateTimePicker2.Size = new System.Drawing.Size(150, 21);
      this.dateTimePicker2.TabIndex = 4;
      // 
      // Dbox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dateTimePicker2);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.dateTimePicker1);
      this.Controls.Add(this.checkBox1);
      this.Controls.Add(this.label1);
      this.Name = "Dbox";
      this.Size = new System.Drawing.Size(319, 56);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
