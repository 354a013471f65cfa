/*
 * A grouping picker that shows one checkbox per "key:title" pair in a three-column table and
 * reports the checked keys. setValue builds the boxes, grows the layout and pre-checks the default
 * keys. Every click re-runs ReadSelectValue, which rebuilds three outputs from the checked boxes
 * in table order: the comma-joined keys returned by getValue, the gpField list, and the read-only
 * summary text. getValue and ClearValue fall back to the default selection when nothing is
 * checked. FilterPara builds a DataTable of filter rows, and its GP row's fieldname uses the same
 * "key:title,..." shape that setValue splits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CCS2012
{
  public class GPbox : UserControlBox
  {

    //获取选中的字段fieldname<Title+name>
    //初始值
    private string mDefaultValue;
    private infFilter mFilterReadValue;
    /// <summary>
    /// Comma-joined Tag values of the checked boxes, e.g. "orders.sale_id,orders.company_id"; empty
    /// when none are checked.
    /// </summary>
    private string mRestValue = "";
    private int checkBoxCount;
    private IContainer components;
    private Label label1;
    private TableLayoutPanel tableLayoutPanel1;
    private TextBox txtSelectItem;
    /// <summary>
    /// Replaced by a new list on every ReadSelectValue, so a reference a caller kept does not see
    /// later changes.
    /// </summary>
    private List<gpField> _selectGpfieldItems = new List<gpField>();

    public GPbox()
    {
      InitializeComponent();
      Type = "GP";
    }

    /// <summary>
    /// Unlike the parameterless constructor, this one leaves Type as the base class sets it.
    /// </summary>
    public GPbox(infFilter tFilterReadValue)
    {
      InitializeComponent();
      mFilterReadValue = tFilterReadValue;
    }
    public List<gpField> SelectGpfieldItems
    {
      get { return _selectGpfieldItems; }
      set { _selectGpfieldItems = value; }
    }
    public override string getValue()
    {
      // An empty summary means nothing is checked, so the default keys are re-checked before the
      // result is read.
      if (txtSelectItem.Text.Trim() == "")
      {
        setDefaultSelect();
      }
      return mRestValue;
    }
    /// <summary>
    /// Unchecks every box and then re-applies the defaults, so clearing returns to the default
    /// selection rather than to none.
    /// </summary>
    public override void ClearValue()
    {
      foreach (Control c in tableLayoutPanel1.Controls)
      {
        if (c is CheckBox)
          ((CheckBox)c).Checked = false;
      }
      setDefaultSelect();
    }
    /// <summary>
    /// dt must be "key:title" pairs joined by commas; an entry without a colon makes
    /// strCheckBoxValue[1] throw.
    /// </summary>
    public void setValue(string sTitle, string dt, string tSelectBox)
    {
      mDefaultValue = tSelectBox;
      label1.Text = sTitle;
      string[] arValue = dt.Split(',');
      // Rows are the entry count divided by three, rounded up: 4 entries give 1 plus 1 for the
      // remainder, so 2 rows; 6 entries give exactly 2.
      int rowCount = arValue.Length / 3;
      rowCount = rowCount + (arValue.Length % 3 == 0 ? 0 : 1);
      // Adds 30 pixels per row beyond the first, matching the absolute 30-pixel row style; each
      // call adds to the current height.
      tableLayoutPanel1.Height = tableLayoutPanel1.Height + (rowCount - 1) * 30;
      initLayout(rowCount);
      this.Height = this.Height + (rowCount - 1) * 30;
      checkBoxCount = arValue.Length;
      for (int i = 0; i < checkBoxCount; i++)
      {
        string[] strCheckBoxValue = arValue[i].Split(':');
        CheckBox chk = new CheckBox();
        chk.Name = "chk" + i.ToString("D2");
        // The Tag holds the key that setDefaultSelect matches and ReadSelectValue returns; Text is
        // the title shown.
        chk.Tag = strCheckBoxValue[0];
        chk.Text = strCheckBoxValue[1];
        chk.Click += new EventHandler(checkBoxClick);
        // The table fills its next free cell, so boxes run left to right across the three columns
        // and then wrap to the next row.
        tableLayoutPanel1.Controls.Add(chk);
      }
      setDefaultSelect();
    }

    /// <summary>
    /// Only adds the rows still missing and never removes any; e.g. RowCount 1 and linecount 2 adds
    /// one 30-pixel row.
    /// </summary>
    private void initLayout(int linecount)
    {
      int iDiff = tableLayoutPanel1.RowCount;
      //动态初始化数行
      for (int i = 1; i <= linecount - iDiff; i++)
      {
        tableLayoutPanel1.RowCount = tableLayoutPanel1.RowCount + 1;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
      }
    }

    /// <summary>
    /// Only sets Checked to true on an exact, case-sensitive Tag match, so boxes that are already
    /// checked stay checked; it then refreshes the outputs.
    /// </summary>
    private void setDefaultSelect()
    {
      //设置默认值
      string[] strArray = mDefaultValue.Split(',');
      for (int i = 0; i < tableLayoutPanel1.Controls.Count; i++)
      {
        if (tableLayoutPanel1.Controls[i].GetType().ToString().Equals("System.Windows.Forms.CheckBox"))
        {
          CheckBox chk = (CheckBox)tableLayoutPanel1.Controls[i];
          for (int j = 0; j < strArray.Length; j++)
          {
            if (chk.Tag.ToString().Equals(strArray[j]))
            {
              chk.Checked = true;
            }
          }
        }
      }
      ReadSelectValue();
    }

    private void ReadSelectValue()
    {
      mRestValue = "";
      txtSelectItem.Text = "";
      _selectGpfieldItems = new List<gpField>();
      // Walks the boxes in the order they were added, so results follow table order and not click
      // order.
      for (int i = 0; i < tableLayoutPanel1.Controls.Count; i++)
      {
        if (tableLayoutPanel1.Controls[i].GetType().ToString().Equals("System.Windows.Forms.CheckBox"))
        {
          CheckBox chk = (CheckBox)tableLayoutPanel1.Controls[i];
          if (chk.Checked)
          {
            //构建groupby的字段信息
            gpField groupbyfield = new gpField();
            groupbyfield.Title = chk.Text;
            groupbyfield.Fieldname = chk.Tag.ToString();
            _selectGpfieldItems.Add(groupbyfield);

            mRestValue = mRestValue + chk.Tag.ToString() + ",";
            txtSelectItem.Text = txtSelectItem.Text + chk.Text + "+";
          }
        }
      }
      if (mRestValue != "")
      {
        // Drops the trailing comma left by the loop.
        mRestValue = mRestValue.Substring(0, mRestValue.Length - 1);
      }
      if (txtSelectItem.Text != "")
      {
        // Drops the trailing "+" and adds the prefix; checking the first two boxes of the GP row
        // gives "按:业务员+客户".
        txtSelectItem.Text = "按:" + txtSelectItem.Text.Substring(0, txtSelectItem.Text.Length - 1);
      }
    }

    /// <summary>
    /// A CheckBox toggles Checked before it raises Click, so the rebuild already sees the new
    /// state.
    /// </summary>
    private void checkBoxClick(object sender, EventArgs e)
    {
      ReadSelectValue();
    }

    private void setEnabled(string[] EnabledIndex, bool tEnabled)
    {
      // Each entry of the inherited EnabledIndex goes through Convert.ToInt16, which throws on
      // non-numeric text.
      foreach (string s in this.EnabledIndex)
      {
        mFilterReadValue.SetEnabled(Convert.ToInt16(s), tEnabled);
      }
    }

    #region Component Designer generated code
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.txtSelectItem = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 11);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(53, 12);
      this.label1.TabIndex = 0;
      this.label1.Text = "汇总方式";
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.16667F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.83333F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
      this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 33);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 1;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(308, 30);
      this.tableLayoutPanel1.TabIndex = 3;
      // 
      // txtSelectItem
      // 
      this.txtSelectItem.BackColor = System.Drawing.Color.White;
      this.txtSelectItem.Location = new System.Drawing.Point(65, 6);
      this.txtSelectItem.Name = "txtSelectItem";
      this.txtSelectItem.ReadOnly = true;
      this.txtSelectItem.Size = new System.Drawing.Size(251, 21);
      this.txtSelectItem.TabIndex = 2;
      // 
      // GPbox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.LightSkyBlue;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.txtSelectItem);
      this.Controls.Add(this.label1);
      this.Name = "GPbox";
      this.Size = new System.Drawing.Size(319, 66);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }

  /// <summary>
  /// 定义过滤条件泛型结构
  /// </summary>
  public static class FilterPara
  {
    /// <summary>
    /// Builds a new table on every call, so callers may change the result freely.
    /// </summary>
    public static DataTable getFilterPara()
    {
      DataTable dt = new DataTable();
      initPara(ref dt);
      return dt;
    }
    /// <summary>
    /// Columns given no type hold strings; ShowIndex is int and DefaultEnabled is bool. Cells a row
    /// does not set stay DBNull.
    /// </summary>
    private static void initPara(ref DataTable dt)
    {
      dt.Columns.Add("Title"); //显示表体标题
      dt.Columns.Add("Type");//"D""T""GP"//DataGridView单笔的预留
      dt.Columns.Add("ChooseBoxName");//date1 sale_id groupbyControl1 Product_id packsize_id的gridview
      dt.Columns.Add("FilterIndex");//联动的基本包括的特定的indexValue
      dt.Columns.Add("DefaultValue");//默认值的显示
      dt.Columns.Add("ClearIndex"); //选择后需清除的控件indexValue
      dt.Columns.Add("ShowIndex", typeof(int)); //在界面上显示的顺序
      dt.Columns.Add("EnabledIndex"); //选择后激活的控件EnabledIndex
      dt.Columns.Add("DefaultEnabled", typeof(bool));//预设 Enabled 状态，和联动的字段判断
      dt.Columns.Add("GridTitle"); //控件title
      dt.Columns.Add("ChooseValueIndex");//来自DT的表格的值
      dt.Columns.Add("ChooseTextIndex"); //界面显示的值的column

      dt.Columns.Add("fieldname");//pubvar.filterpara 对应的字段值 p_filterPara.fieldname=ps[i];
      dt.Columns.Add("mark");//pubvar.filterpara 对应的字段匹配符 p_filterPara. mark=ps[i+1];


      DataRow dr = dt.NewRow();
      dr["Title"] = "订单日期";
      dr["Type"] = "D";
      dr["ChooseBoxName"] = "date1";
      dr["FilterIndex"] = "";
      dr["DefaultValue"] = "10";
      dr["ClearIndex"] = "";
      dr["ShowIndex"] = 4;
      dr["EnabledIndex"] = "";
      dr["DefaultEnabled"] = true;
      dr["fieldname"] = "orders.orderdate";
      dr["mark"] = "";
      dt.Rows.Add(dr);

      dr = dt.NewRow();
      dr["Title"] = "业务员";
      dr["Type"] = "T";
      dr["ChooseBoxName"] = "sale_id";
      dr["FilterIndex"] = "";
      dr["DefaultValue"] = "全部";
      dr["ClearIndex"] = "1,2,3";
      dr["ShowIndex"] = 0;
      dr["EnabledIndex"] = "1";
      dr["DefaultEnabled"] = true;
      dr["ChooseValueIndex"] = "0";
      dr["ChooseTextIndex"] = "1";
      dr["fieldname"] = "orders.sale_id";
      dr["mark"] = "=";
      dt.Rows.Add(dr);

      dr = dt.NewRow();
      dr["Title"] = "代理商";
      dr["Type"] = "T";
      dr["ChooseBoxName"] = "onecompany";
      dr["FilterIndex"] = "";
      dr["DefaultValue"] = "全部";
      dr["ClearIndex"] = "1,2,3";
      dr["ShowIndex"] = 0;
      dr["EnabledIndex"] = "1";
      dr["DefaultEnabled"] = true;
      dr["ChooseValueIndex"] = "0";
      dr["ChooseTextIndex"] = "1";
      dr["fieldname"] = "orders.company_id";
      dr["mark"] = "in";
      dt.Rows.Add(dr);

      dr = dt.NewRow();
      dr["Title"] = "年份";
      dr["Type"] = "T";
      dr["ChooseBoxName"] = "productyear";
      dr["FilterIndex"] = "";
      dr["DefaultValue"] = "2014";
      dr["ClearIndex"] = "1,2,3";
      dr["ShowIndex"] = 0;
      dr["EnabledIndex"] = "1";
      dr["DefaultEnabled"] = true;
      dr["ChooseValueIndex"] = "0";
      dr["ChooseTextIndex"] = "1";
      dr["fieldname"] = "product.productyear";
      dr["mark"] = "=";
      dt.Rows.Add(dr);


      dr = dt.NewRow();
      dr["Title"] = "汇总方式";
      dr["Type"] = "GP";
      dr["ChooseBoxName"] = "total";
      dr["FilterIndex"] = "";
      // Both keys also appear as tags in this row's fieldname, so GPbox pre-checks both.
      dr["DefaultValue"] = "orders.company_id,orders.sale_id";
      dr["ClearIndex"] = "";
      dr["ShowIndex"] = 5;
      dr["EnabledIndex"] = "";
      dr["DefaultEnabled"] = true;
      // Four pairs, so GPbox lays them out in two rows (4 / 3 rounded up).
      dr["fieldname"] =
        "orders.sale_id:业务员,orders.company_id:客户,product.product_name:品牌,product.prodkind_name:系列";
      dr["mark"] = "=";
      dt.Rows.Add(dr);

    }
  }
}
