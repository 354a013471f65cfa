/*
 * Checkable pick-list dialog. getServerData fetches a DataSet through Pubvar.accWeb.filterBoxPara
 * and marks the load as failed if that call reports an error. DisplayData then fills the list from
 * the first table, keeping only rows whose columns contain the search text, and runs again on
 * every keystroke in the search box. Columns come from the grid-title string passed to the
 * constructor. A row whose text column reads "全部" ("all") checks and unchecks every other row. OK
 * copies the checked rows into ChooseText and ChooseValue, sets getState and closes the dialog.
 */
using CCSControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace CCS2012
{
	public class frmGeneralChoose20 : formBaseBoxChoose
	{
		/// <summary>
		/// Set true only by the OK handler, so callers can tell a confirmed choice from a close.
		/// </summary>
		private bool bState;

		/// <summary>
		/// Re-entrancy guard, because setting Checked inside the ItemChecked handler raises
		/// ItemChecked again.
		/// </summary>
		private bool bChecking;

		private System.ComponentModel.IContainer components = null;

		private DalberoLabel dalberoLabel1;

		private DalberoTextBox txt_find;

		private System.Windows.Forms.Panel panel9;

		private System.Windows.Forms.ListView listView1;

		public bool getState
		{
			get
			{
				return this.bState;
			}
		}

		public List<String> ChooseValue
		{
			get
			{
				return this.mChooseValue;
			}
		}

		public List<String> ChooseText
		{
			get
			{
				return this.mChooseText;
			}
		}

		/// <summary>
		/// Builds a DataTable.Select expression that ORs a LIKE test over every column; with text
		/// "ab" and columns Code and Name it yields "Code like '%ab%' or Name like '%ab%' ".
		/// Dropping three characters removes the final "or ". An empty expression selects all rows.
		/// </summary>
		private String getFilterstr()
		{
			String whereStr = "";
			if (this.txt_find.Text.Trim() != "")
			{
				String keyword = EscapeLikeValue(this.txt_find.Text.Trim());
				foreach (DataColumn dataColumn in base.mDts.Tables[0].Columns)
				{
					whereStr += String.Format("{0} like '%{1}%' or ", dataColumn.ColumnName, keyword);
				}
				return whereStr.Substring(0, whereStr.Length - 3);
			}
			return "";
		}

		/// <summary>
		/// Brackets the characters *, %, [ and ] so the expression matches them literally, and
		/// doubles quotes so they stay inside the string literal; for example, "50%" becomes
		/// "50[%]" and "O'Neil" becomes "O''Neil".
		/// </summary>
		private static String EscapeLikeValue(String value)
		{
			StringBuilder builder = new StringBuilder(value.Length);
			foreach (char ch in value)
			{
				if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
				{
					builder.Append('[').Append(ch).Append(']');
				}
				else if (ch == '\'')
				{
					builder.Append("''");
				}
				else
				{
					builder.Append(ch);
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// Filled only by the OK handler; stays empty when the dialog is closed any other way.
		/// </summary>
		private List<String> mChooseValue = new List<string>();

		private List<String> mChooseText = new List<string>();

		public frmGeneralChoose20()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Only this constructor builds columns; the parameterless one leaves the list with no
		/// columns.
		/// </summary>
		public frmGeneralChoose20(string tFilterPara, string tChooseItem, string tFromFormName, string tGridTitle, System.Data.DataTable mDt) : base(tFilterPara, tChooseItem, tFromFormName, tGridTitle, mDt)
		{
			this.InitializeComponent();
			this.InitGrid();
		}

		/// <summary>
		/// The title format is "Title:Width" entries separated by commas; "Code:80,Name" gives Code
		/// 80 pixels wide and Name at the default width. A non-numeric width throws in
		/// Convert.ToInt16. A single column is stretched to the list width.
		/// </summary>
		private void InitGrid()
		{
			if (base.mGridTitle != "")
			{
				String[] strs = base.mGridTitle.Split(new char[]
				{
					','
				});
				for (int i = 0; i < strs.Length; i++)
				{
					String[] header = strs[i].Split(new char[]
					{
						':'
					});
					ColumnHeader columnHeader = new ColumnHeader();
					columnHeader.Text = header[0].Trim();
					if (header.Length > 1)
					{
						columnHeader.Width = System.Convert.ToInt16(header[1]);
					}
					this.listView1.Columns.Add(columnHeader);
				}
				if (strs.Length == 1)
				{
					this.listView1.Columns[0].Width = this.listView1.Width;
				}
			}
		}

		private void buttonSelect1_Click(object sender, System.EventArgs e)
		{
			if (this.listView1.Items.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show("无数据可以选择");
				return;
			}
			if (this.listView1.CheckedItems.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show("请选择行");
				return;
			}
			foreach (ListViewItem listViewItem in this.listView1.CheckedItems)
			{
				// An index of -1 means "use the first column" (the item's own text).
				if (base.ChooseTextIndex != -1)
				{
					this.mChooseText.Add(listViewItem.SubItems[base.ChooseTextIndex].Text);
				}
				else
				{
					this.mChooseText.Add(listViewItem.Text);
				}
				if (base.ChooseValueIndex != -1)
				{
					this.mChooseValue.Add(listViewItem.SubItems[base.ChooseValueIndex].Text);
				}
				else
				{
					this.mChooseValue.Add(listViewItem.Text);
				}
				// Once the loop reaches a checked "all" row at index 0, it stops, so the result
				// holds just that row instead of every row it checked.
				if (listViewItem.Index == 0 && listViewItem.Checked && listViewItem.SubItems[listViewItem.SubItems.Count >= 2 ? 1 : 0].Text.Equals("全部"))
				{
					break;
				}
			}
			this.bState = true;
			base.Close();
		}

		private void dalberoLabel1_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}

		private void txt_find_TextChanged(object sender, System.EventArgs e)
		{
			this.DisplayData();
		}

		public override void getServerData()
		{
			String[] filterParas = base.mFilterPara.Split(new char[]
			{
				';'
			});
			// On failure, optMode -1 makes DisplayData show nothing.
			if (!Pubvar.accWeb.filterBoxPara(base.mChooseItem, base.mFromFormName, filterParas, ref base.mDts))
			{
				System.Windows.Forms.MessageBox.Show(Pubvar.accWeb.ErrMsg);
				this.loadState1.optMode = -1;
				return;
			}
			if (base.mDts.Tables.Count > 0)
			{
				// Copies the first table, so later changes to dtPara leave mDts untouched.
				base.dtPara = base.mDts.Tables[0].Copy();
			}
		}

		public override void DisplayData()
		{
			if (this.loadState1.optMode == -1)
			{
				return;
			}
			// Items are rebuilt unchecked, so checks made before the search text changes are lost.
			this.listView1.Items.Clear();
			if (base.mDts.Tables.Count > 0)
			{
				int nColumn = 0;
				DataRow[] rows = base.mDts.Tables[0].Select(this.getFilterstr());
				for (int i = 0; i < rows.Length; i++)
				{
					DataRow dataRow = rows[i];
					ListViewItem listViewItem = new ListViewItem();
					// Fields map by position: field 0 becomes the item text, and later fields
					// become subitems only while the row has them; for example, 3 list columns and
					// a 2-field row give text plus one subitem.
					for (nColumn = 0; nColumn < this.listView1.Columns.Count; nColumn++)
					{
						if (nColumn == 0)
						{
							listViewItem.Text = dataRow[nColumn].ToString();
						}
						else if (nColumn < dataRow.ItemArray.Length)
						{
							listViewItem.SubItems.Add(dataRow[nColumn].ToString());
						}
					}
					this.listView1.Items.Add(listViewItem);
				}
			}
		}

		private void listView1_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (this.bChecking)
			{
				return;
			}
			this.bChecking = true;
			int nTextColumn = 0;
			// SubItems[0] is the item text, so the visible text column is 1 when a second column
			// exists.
			if (e.Item.SubItems.Count >= 2)
			{
				nTextColumn = 1;
			}
			if (e.Item.SubItems[nTextColumn].Text.Equals("全部"))
			{
				foreach (ListViewItem listViewItem in this.listView1.Items)
				{
					if (!listViewItem.SubItems[nTextColumn].Text.Equals("全部"))
					{
						listViewItem.Checked = e.Item.Checked;
					}
				}
			}
			else if (!e.Item.Checked && this.listView1.Items[0].Checked && this.listView1.Items[0].SubItems[nTextColumn].Text.Equals("全部"))
			{
				this.listView1.Items[0].Checked = false;
			}
			this.bChecking = false;
		}

		private void frmGeneralChoose20_Load(object sender, System.EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.dalberoLabel1 = new CCSControl.DalberoLabel();
			this.txt_find = new CCSControl.DalberoTextBox();
			this.panel9 = new System.Windows.Forms.Panel();
			this.listView1 = new System.Windows.Forms.ListView();
			((System.ComponentModel.ISupportInitialize)base.mDts).BeginInit();
			this.panel9.SuspendLayout();
			base.SuspendLayout();
			this.buttonSelect1.ButtonText = "确定";
			this.buttonSelect1.Location = new System.Drawing.Point(116, 450);
			this.buttonSelect1.Click += new System.EventHandler(this.buttonSelect1_Click);
			this.buttonEsc1.HighlightColor = System.Drawing.Color.Firebrick;
			this.buttonEsc1.Location = new System.Drawing.Point(295, 450);
			this.loadState1.Location = new System.Drawing.Point(166, 192);
			this.loadState1.Size = new System.Drawing.Size(179, 80);
			this.dalberoLabel1.AutoSize = true;
			this.dalberoLabel1.Font = new System.Drawing.Font("宋体", 10f);
			this.dalberoLabel1.Location = new System.Drawing.Point(12, 14);
			this.dalberoLabel1.Name = "dalberoLabel1";
			this.dalberoLabel1.Size = new System.Drawing.Size(140, 14);
			this.dalberoLabel1.TabIndex = 25;
			this.dalberoLabel1.Text = "请输入要搜索的内容:";
			this.txt_find.Font = new System.Drawing.Font("宋体", 12f);
			this.txt_find.Location = new System.Drawing.Point(160, 8);
			this.txt_find.Name = "txt_find";
			this.txt_find.Size = new System.Drawing.Size(352, 26);
			this.txt_find.TabIndex = 26;
			this.txt_find.TextChanged += new System.EventHandler(this.txt_find_TextChanged);
			this.panel9.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.panel9.Controls.Add(this.dalberoLabel1);
			this.panel9.Controls.Add(this.txt_find);
			this.panel9.Location = new System.Drawing.Point(5, 31);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(518, 48);
			this.panel9.TabIndex = 28;
			this.listView1.CheckBoxes = true;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HoverSelection = true;
			this.listView1.Location = new System.Drawing.Point(6, 82);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(518, 348);
			this.listView1.TabIndex = 29;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView1_ItemChecked);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.ClientSize = new System.Drawing.Size(529, 501);
			base.Controls.Add(this.panel9);
			base.Controls.Add(this.listView1);
			base.Name = "frmGeneralChoose20";
			this.Load += new System.EventHandler(this.frmGeneralChoose20_Load);
			base.Controls.SetChildIndex(this.listView1, 0);
			base.Controls.SetChildIndex(this.buttonSelect1, 0);
			base.Controls.SetChildIndex(this.buttonEsc1, 0);
			base.Controls.SetChildIndex(this.panel9, 0);
			base.Controls.SetChildIndex(this.loadState1, 0);
			((System.ComponentModel.ISupportInitialize)base.mDts).EndInit();
			this.panel9.ResumeLayout(false);
			this.panel9.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
