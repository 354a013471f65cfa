/*
 * Filter box whose value is chosen in a frmGeneralChoose dialog. The chosen row's text shows in
 * the disabled text box, while mRestValue keeps its value; getValue returns that value, or empty
 * when the text is 全部. The button gathers parameters from constants and other boxes, runs the
 * dialog, and keeps the dialog's list in mDt for the next open even when the dialog is cancelled.
 * After a choice it clears the boxes in ClearIndex and enables or disables those in EnabledIndex.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CCS2012
{
  /// <summary>
  /// 从列表中选择一行(frmGeneralChoose), 显示其文字, 值为其代码
  /// </summary>
  public class Tbox : UserControlBox
  {
    private DataTable mDt;
    private string sSelectBox = "";
    private string mDefaultValue;
    private string mRestValue;
    private infFilter mFilterReadValue;
    private Label label1;
    private TextBox textBox1;
    private Button button1;

    public Tbox(infFilter tFilterReadValue)
    {
      InitializeComponent();
      Type = "T";
      mFilterReadValue = tFilterReadValue;
    }

    public override string getValue()
    {
      if (textBox1.Text.Trim() == "全部")
      {
        return "";
      }
      return mRestValue;
    }

    public override void ClearValue()
    {
      textBox1.Text = mDefaultValue;
      mRestValue = mDefaultValue;
      mDt = null;
    }

    public void setValue(string sTitle, string dt, string tSelectBox)
    {
      label1.Text = sTitle;
      mDefaultValue = dt;
      sSelectBox = tSelectBox;
      ClearValue();
    }

    private void button1_Click(object sender, EventArgs e)
    {
      string ss = "";
      if (this.FilterIndex.Length != 0 && this.FilterIndex[0] != "")
      {
        foreach (string s in this.FilterIndex)
        {
          //L 开头的是常量, 其他是筛选框的值
          string sValue = s.Substring(0, 1) == "L" ? mFilterReadValue.ReadConstant(Convert.ToInt16(s.Replace("L", ""))) : mFilterReadValue.ReadTextValue(Convert.ToInt16(s));
          // Parameters are joined with commas, e.g. FilterIndex L0,2 with constant C0 and box 2
          // holding S02 gives C0,S02.
          ss = ss + (ss == "" ? "" : ",") + sValue;
        }
      }

      using (frmGeneralChoose frm = new frmGeneralChoose(ss, sSelectBox, frmName, this.GridTitle, mDt))
      {
        frm.ChooseValueIndex = ChooseValueIndex;
        frm.ChooseTextIndex = ChooseTextIndex;
        frm.ShowDialog();
        if (frm.dtPara != null)
        {
          this.mDt = frm.dtPara;
        }
        if (!frm.getState)
        {
          return;
        }
        textBox1.Text = frm.ChooseValue[0];
        mRestValue = frm.ChooseValue[1];
      }
      if (this.ClearIndex.Length != 0 && this.ClearIndex[0] != "")
      {
        foreach (string s in this.ClearIndex)
        {
          mFilterReadValue.ClearChooseValue(Convert.ToInt16(s));
        }
      }
      if (this.EnabledIndex.Length != 0 && this.EnabledIndex[0] != "")
      {
        foreach (string s in this.EnabledIndex)
        {
          // Linked boxes stay enabled only while the shown text differs from the default, so
          // choosing the default row again disables them.
          mFilterReadValue.SetEnabled(Convert.ToInt16(s), textBox1.Text.Trim() != mDefaultValue);
        }
      }
    }

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.button1 = new System.Windows.Forms.Button();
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
      this.textBox1.Enabled = false;
      this.textBox1.Location = new System.Drawing.Point(90, 4);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(188, 21);
      this.textBox1.TabIndex = 1;
      // 
      // button1
      // 
      this.button1.Location = new System.Drawing.Point(284, 4);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(32, 23);
      this.button1.TabIndex = 2;
      this.button1.Text = "…";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // Tbox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.button1);
      this.Controls.Add(this.textBox1);
      this.Controls.Add(this.label1);
      this.Name = "Tbox";
      this.Size = new System.Drawing.Size(319, 30);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
