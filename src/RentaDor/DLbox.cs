using System;
using System.Windows.Forms;

namespace CCS2012
{
  /// <summary>
  /// 单个日期 yyyy-MM-dd
  /// </summary>
  public class DLbox : UserControlBox
  {
    private string mDefaultValue;
    protected Label label1;
    protected DateTimePicker dateTimePicker1;

    public DLbox()
    {
      InitializeComponent();
      Type = "DL";
    }

    public override string getValue()
    {
      return dateTimePicker1.Value.ToString(dateTimePicker1.CustomFormat);
    }

    public override void ClearValue()
    {
      dateTimePicker1.Value = Convert.ToDateTime(mDefaultValue);
    }

    public void setValue(string sTitle, string dt)
    {
      label1.Text = sTitle;
      mDefaultValue = dt;
      ClearValue();
    }

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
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
      // dateTimePicker1
      // 
      this.dateTimePicker1.CustomFormat = "yyyy-MM-dd";
      this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePicker1.Location = new System.Drawing.Point(90, 4);
      this.dateTimePicker1.Name = "dateTimePicker1";
      this.dateTimePicker1.Size = new System.Drawing.Size(150, 21);
      this.dateTimePicker1.TabIndex = 1;
      // 
      // DLbox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dateTimePicker1);
      this.Controls.Add(this.label1);
      this.Name = "DLbox";
      this.Size = new System.Drawing.Size(319, 30);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
