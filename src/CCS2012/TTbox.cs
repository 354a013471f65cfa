/*
 * Labelled free-text filter box: setValue stores the default and shows it, ClearValue puts that
 * default back, and getValue returns the text as typed, untrimmed.
 */
using System.Windows.Forms;

namespace CCS2012
{
  /// <summary>
  /// 输入的文字
  /// </summary>
  public class TTbox : UserControlBox
  {
    private string mDefaultValue;
    protected Label label1;
    protected TextBox textBox1;

    public TTbox()
    {
      InitializeComponent();
      Type = "TT";
    }

    public override string getValue()
    {
      return textBox1.Text;
    }

    public override void ClearValue()
    {
      textBox1.Text = mDefaultValue;
    }

    public void setValue(string sTitle, string dt)
    {
      label1.Text = sTitle;
      mDefaultValue = dt;
      textBox1.Text = dt;
    }

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.textBox1 = new System.Windows.Forms.TextBox();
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
      // textBox1
      // 
      this.textBox1.Location = new System.Drawing.Point(90, 4);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(226, 21);
      this.textBox1.TabIndex = 1;
      // 
      // TTbox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.textBox1);
      this.Controls.Add(this.label1);
      this.Name = "TTbox";
      this.Size = new System.Drawing.Size(319, 30);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
