/*
 * A filter field showing a label and a disabled text box, whose button opens frmGeneralChoose20 to
 * pick values. button1_Click builds a semicolon-separated context string from FilterIndex, shows
 * the picker, puts the chosen texts in the box and keeps the chosen values, then clears dependent
 * controls and enables or disables linked ones through mFilterReadValue. getValue turns the kept
 * values into a quoted comma list when Mark is "in", or else into the first value, and returns
 * empty when the box shows 全部. The picker's table is cached in mDt and passed to the next open
 * until ClearValue drops it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CCS2012
{
  public class Tbox20 : UserControlBox
  {
    //选择表中的字段<ID+name>+1DataTable
    private DataTable mDt;
    private string sSelectBox = "";
    private string mDefaultValue;
    private infFilter mFilterReadValue;
    /// <summary>
    /// Starts as a one-element list holding the default text, so before any pick getValue returns
    /// that text, e.g. "2014".
    /// </summary>
    private List<string> mRestValue;
    private IContainer components;
    private Label label1;
    private Button button1;
    private TextBox textBox1;
    private Panel panel1;

    public Tbox20()
    {
      InitializeComponent();
      Type = "T";
    }

    /// <summary>
    /// button1_Click dereferences mFilterReadValue whenever FilterIndex, ClearIndex or EnabledIndex
    /// has entries, so such controls need this constructor; Type is not set here.
    /// </summary>
    public Tbox20(infFilter tFilterReadValue)
    {
      InitializeComponent();
      mFilterReadValue = tFilterReadValue;
    }
    public override string getValue()
    {
      string sValue = "";
      if (textBox1.Text.Trim() == "全部")
      {
        return "";
      }
      //临时SQL而不用参数化
      if (Mark.ToLower().Trim() == "in")
      {
        foreach (string s in mRestValue)
        {
          // Wraps each value in quotes and doubles inner quotes: A and O'B give "'A','O''B'"; a
          // null value gives "''".
          sValue = sValue + (sValue == "" ? "" : ",") + "'" + (s == null ? s : s.Replace("'", "''")) + "'";
        }
      }
      else
      {
        // Any other mark uses only the first chosen value.
        if (mRestValue.Count > 0)
        {
          sValue = mRestValue[0];
        }
        else
        {
          sValue = "";
        }
      }
      return sValue;
    }
    public override void ClearValue()
    {
      // Drops the cached table so the next open passes null.
      textBox1.Text = mDefaultValue;
      if (mDt != null)
      {
        mDt.Clear();
        mDt = null;
      }
    }
    public void setValue(string sTitle, string dt, string tSelectBox)
    {
      label1.Text = sTitle;
      mDefaultValue = dt;
      mRestValue = new List<string>();
      mRestValue.Add(dt);
      textBox1.Text = dt;
      sSelectBox = tSelectBox;
    }

    private void setEnabled(string[] EnabledIndex, bool tEnabled)
    {
      foreach (string s in this.EnabledIndex)
      {
        mFilterReadValue.SetEnabled(Convert.ToInt16(s), tEnabled);
      }
    }

    private void button1_Click(object sender, EventArgs e)
    {
      string ss = "";
      //固定条件
      if (this.FilterIndex.Length != 0 && this.FilterIndex[0] != "")
      {
        string ss1 = "";
        foreach (string s in this.FilterIndex)
        {
          //硬代码常量值
          if (s.Substring(0, 1) == "L")
          {
            ss1 = s.Replace("L", "");
            ss = ss + mFilterReadValue.ReadConstant(Convert.ToInt16(ss1)) + ";";
          }
          //动态值
          else
          {
            ss = ss + mFilterReadValue.ReadTextValue(Convert.ToInt16(s)) + ";";
          }

        }
      }

      sSelectBox = sSelectBox.ToLower();
      using (frmGeneralChoose20 frm = new frmGeneralChoose20(ss, sSelectBox, frmName, this.GridTitle, mDt))
      {
        //传递参数到 filterbox窗口
        if (mDt != null)
        {
          frm.dtPara = mDt;
        }
        frm.ChooseValueIndex = ChooseValueIndex;
        frm.ChooseTextIndex = ChooseTextIndex;
        frm.ShowDialog();
        // The table is kept even when the dialog is cancelled.
        if (frm.dtPara != null)
        {
          this.mDt = frm.dtPara;
        }
        if (frm.getState)
        {
          textBox1.Text = "";
          foreach (string s in frm.ChooseText)
          {
            textBox1.Text = textBox1.Text + (string.IsNullOrEmpty(textBox1.Text) ? "" : ",") + s;
          }
          mRestValue.Clear();
          mRestValue = frm.ChooseValue;

        }
        else
        {
          // Cancelling skips the clearing and enabling steps below.
          return;
        }
      }
      if (this.ClearIndex.Length != 0 && this.ClearIndex[0] != "")
      {
        foreach (string s in this.ClearIndex)
        {
          mFilterReadValue.ClearChooseValue(Convert.ToInt16(s));
        }
      }
      bool bEnabled = true;
      //是否联动
      if (textBox1.Text.Trim() == mDefaultValue)
      {
        bEnabled = false;
      }
      if (this.EnabledIndex.Length != 0 && this.EnabledIndex[0] != "")
      {
        setEnabled(this.EnabledIndex, bEnabled);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.button1 = new System.Windows.Forms.Button();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(3, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(41, 12);
      this.label1.TabIndex = 0;
      this.label1.Text = "label1";
      // 
      // button1
      // 
      this.button1.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.button1.Location = new System.Drawing.Point(284, 4);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(32, 23);
      this.button1.TabIndex = 1;
      this.button1.Text = "…";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // textBox1
      // 
      this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBox1.Enabled = false;
      this.textBox1.Location = new System.Drawing.Point(90, 4);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(188, 21);
      this.textBox1.TabIndex = 2;
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.SteelBlue;
      this.panel1.ForeColor = System.Drawing.Color.SteelBlue;
      this.panel1.Location = new System.Drawing.Point(-3, 29);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(319, 1);
      this.panel1.TabIndex = 3;
      // 
      // Tbox20
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.textBox1);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.label1);
      this.Name = "Tbox20";
      this.Size = new System.Drawing.Size(319, 30);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
