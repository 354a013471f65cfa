/*
 * A dialog listing companies fetched from the server with the "OneCompany" key; the user picks one
 * row and the dialog closes. getServerData fills mDts and copies its first table into dtPara, and
 * DisplayData builds the grid from mDts, or builds an empty "temp" grid when no table came back.
 * getState and ChooseValue report the pick to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CCSControl;
using AccessWeb;

namespace CCS2012
{
  /// <summary>
  /// 选择单一客户
  /// </summary>
  public class frmChooseOneCompany : formBaseBoxChoose
  {
    private System.ComponentModel.IContainer components;
    private bool bState;
    private DataGridViewTextBoxColumn Column1;
    private DataGridViewTextBoxColumn Column4;
    private DalberoDataGridView dalberoDataGridView1;

    public frmChooseOneCompany()
    {
      InitializeComponent();
    }

    public frmChooseOneCompany(string tPara, string tFrmName, DataTable mDt)
      : base(tPara, tFrmName, mDt)
    {
      InitializeComponent();
    }

    public bool getState
    {
      get { return bState; }
    }

    public List<string> ChooseValue
    {
      get { return mChooseValue; }
    }

    /// <summary>
    /// After a pick this holds cell 1 and then cell 0 of the current row.
    /// </summary>
    private List<string> mChooseValue = new List<string>();

    #region Initial method
    public override void getServerData()
    {
      string[] arKey = { "KeyWord" };
      // On failure the server message is shown and dtPara keeps its previous value.
      if (!Pubvar.accWeb.filterBoxPara("OneCompany", mFromFormName, arKey, ref mDts))
      {
        MessageBox.Show(Pubvar.accWeb.ErrMsg);
        return;
      }
      if (mDts.Tables.Count > 0)
      {
        // A copy, so later changes to dtPara do not touch mDts.
        dtPara = mDts.Tables[0].Copy();
      }
    }
    public override void DisplayData()
    {
      if (mDts.Tables.Count > 0)
      {
        //显示内容
        dalberoDataGridView1.CreatDataGrid(mDts.Tables[0].TableName, mDts);

      }
      else
      {
        dalberoDataGridView1.initDataGrid("temp");
      }
    }
    #endregion Initial method

    private void buttonSelect1_Click(object sender, EventArgs e)
    {
      if (dalberoDataGridView1.Rows.Count == 0)
      {
        MessageBox.Show("无数据可以选择");
        return;
      }
      if (dalberoDataGridView1.CurrentRow.Index == -1)
      {
        MessageBox.Show("请选择行");
        return;
      }
      mChooseValue.Add(dalberoDataGridView1.CurrentRow.Cells[1].Value.ToString());
      mChooseValue.Add(dalberoDataGridView1.CurrentRow.Cells[0].Value.ToString());
      // bState stays false when the dialog is closed without a pick, so getState reports no
      // choice.
      bState = true;

      this.Close();

    }

    private void dalberoLabel1_Click(object sender, EventArgs e)
    {
      this.Close();
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      DataGridViewCellStyle cs = new DataGridViewCellStyle();
      DataGridViewCellStyle cs1 = new DataGridViewCellStyle();
      DataGridViewCellStyle cs2 = new DataGridViewCellStyle();
      DataGridViewCellStyle cs3 = new DataGridViewCellStyle();
      dalberoDataGridView1 = new DalberoDataGridView();
      Column1 = new DataGridViewTextBoxColumn();
      Column4 = new DataGridViewTextBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(mDts)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(dalberoDataGridView1)).BeginInit();
      this.SuspendLayout();
            // 
          // buttonSelect1
          // 
      this.buttonSelect1.Location = new System.Drawing.Point(90, 414);
      this.buttonSelect1.Click += new System.EventHandler(this.buttonSelect1_Click);
            // 
          // buttonEsc1
          // 
      this.buttonEsc1.Location = new System.Drawing.Point(269, 414);
            // 
          // loadState1
          // 
      this.loadState1.Location = new System.Drawing.Point(129, 186);
      this.loadState1.Size = new System.Drawing.Size(181, 66);
            // 
            // dalberoDataGridView1
            // 
      this.dalberoDataGridView1.AllowUserToAddRows = false;
      this.dalberoDataGridView1.AllowUserToDeleteRows = false;
      cs.Alignment = DataGridViewContentAlignment.MiddleCenter;
      cs.BackColor = Color.SteelBlue;
      cs.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
      cs.ForeColor = Color.White;
      cs.SelectionBackColor = SystemColors.Highlight;
      cs.SelectionForeColor = SystemColors.HighlightText;
      cs.WrapMode = DataGridViewTriState.True;
      this.dalberoDataGridView1.ColumnHeadersDefaultCellStyle = cs;
      this.dalberoDataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dalberoDataGridView1.Columns.AddRange(new DataGridViewColumn[] { Column1, Column4 });
      cs1.Alignment = DataGridViewContentAlignment.MiddleLeft;
      cs1.BackColor = Color.White;
      cs1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
      cs1.ForeColor = SystemColors.ControlText;
      cs1.SelectionBackColor = Color.CornflowerBlue;
      cs1.SelectionForeColor = SystemColors.HighlightText;
      cs1.WrapMode = DataGridViewTriState.False;
      this.dalberoDataGridView1.DefaultCellStyle = cs1;
      this.dalberoDataGridView1.EnableHeadersVisualStyles = false;
      this.dalberoDataGridView1.Location = new System.Drawing.Point(3, 33);
      this.dalberoDataGridView1.Name = "dalberoDataGridView1";
      this.dalberoDataGridView1.ReadOnly = true;
      cs2.Alignment = DataGridViewContentAlignment.MiddleLeft;
      cs2.BackColor = Color.SteelBlue;
      cs2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
      cs2.ForeColor = SystemColors.WindowText;
      cs2.SelectionBackColor = Color.CornflowerBlue;
      cs2.SelectionForeColor = SystemColors.HighlightText;
      cs2.WrapMode = DataGridViewTriState.True;
      this.dalberoDataGridView1.RowHeadersDefaultCellStyle = cs2;
      this.dalberoDataGridView1.RowHeadersWidth = 10;
      this.dalberoDataGridView1.RowTemplate.Height = 23;
      this.dalberoDataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.dalberoDataGridView1.Size = new System.Drawing.Size(426, 369);
      this.dalberoDataGridView1.TabIndex = 2;
            // 
            // Column1
            // 
      this.Column1.HeaderText = "代理商代码";
      this.Column1.Name = "Column1";
      this.Column1.ReadOnly = true;
            // 
            // Column4
            // 
      this.Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      cs3.Alignment = DataGridViewContentAlignment.MiddleCenter;
      this.Column4.DefaultCellStyle = cs3;
      this.Column4.HeaderText = "代理商";
      this.Column4.Name = "Column4";
      this.Column4.ReadOnly = true;
            // 
            // frmChooseOneCompany
            // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.ClientSize = new System.Drawing.Size(441, 472);
      this.Controls.Add(this.dalberoDataGridView1);
      this.Name = "frmChooseOneCompany";
      this.Controls.SetChildIndex(this.dalberoDataGridView1, 0);
      this.Controls.SetChildIndex(this.loadState1, 0);
      this.Controls.SetChildIndex(this.buttonSelect1, 0);
      this.Controls.SetChildIndex(this.buttonEsc1, 0);
      ((System.ComponentModel.ISupportInitialize)(mDts)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(dalberoDataGridView1)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
