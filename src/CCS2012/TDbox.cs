/*
 * Drop-down filter box whose choices come from splitting the default string on '+', e.g. a+b gives
 * items a and b. ClearValue selects the first item and getValue returns the shown text.
 */
using System.Windows.Forms;

namespace CCS2012
{
  /// <summary>
  /// 从默认值中以 + 分隔的几项里选择一项
  /// </summary>
  public class TDbox : UserControlBox
  {
    protected string mDefaultValue;
    protected Label label1;
    protected ComboBox comboBox1;

    public TDbox()
    {
      InitializeComponent();
      Type = "TD";
    }

    public override string getValue()
    {
      return comboBox1.Text;
    }

    public override void ClearValue()
    {
      comboBox1.SelectedIndex = 0;
    }

    public void setValue(string sTitle, string dt)
    {
      label1.Text = sTitle;
      mDefaultValue = dt;
      comboBox1.Items.Clear();
      comboBox1.Items.AddRange(dt.Split(new char[] { '+' }));
      ClearValue();
    }

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.comboBox1 = new System.Windows.Forms.ComboBox();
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
      // comboBox1
      // 
      this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox1.Location = new System.Drawing.Point(90, 4);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(226, 20);
      this.comboBox1.TabIndex = 1;
      // 
      // TDbox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.comboBox1);
      this.Controls.Add(this.label1);
      this.Name = "TDbox";
      this.Size = new System.Drawing.Size(319, 30);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
