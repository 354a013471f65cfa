/*
 * Shows rows fetched from the server in a read-only grid, filters them live as the user types, and
 * records the chosen row. The constructor with parameters builds the grid columns from a title
 * string. getServerData fills mDts through Pubvar.accWeb, and DisplayData reads that DataSet, so
 * it shows nothing until mDts holds a table. Each text change rebuilds the grid through
 * getFilterstr. On selection, the text and value of the current row are stored in ChooseValue and
 * the state flag is set before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CCS2012
{
    public partial class frmGeneralChoose : formBaseBoxChoose
    {
        /// <summary>
        /// Only becomes true when a row is confirmed, so callers can tell a selection from a
        /// cancel.
        /// </summary>
        bool bState = false;
        public bool getState
        {
            get
            {
                return bState;
            }
        }

        /// <summary>
        /// After a selection, holds two entries: the text cell first, then the value cell.
        /// </summary>
        List<string> mChooseValue = new List<string>();
        public List<string> ChooseValue
        {
            get
            {
                return mChooseValue;
            }
        }

        public frmGeneralChoose()
        {
            InitializeComponent();

          
        }





        public frmGeneralChoose(String tFilterPara, String tChooseItem, String tFromFormName, String tGridTitle, DataTable mDt)
            : base(tFilterPara, tChooseItem, tFromFormName, tGridTitle, mDt)
        {
            InitializeComponent();
            

            this.InitGrid();
        }
        /// <summary>
        /// The title string uses "header:width" pairs separated by commas. For example,
        /// "Name:120,Code" gives two columns, the first 120 wide. A width that is not a number
        /// makes Convert.ToInt16 throw.
        /// </summary>
        void InitGrid()
        {
            if (mGridTitle != "")
            {
                String[] strs = mGridTitle.Split(',');
                dalberoDataGridView1.ColumnCount = strs.Length;
                
                for (int i = 0; i < strs.Length; i++)
                {
                    String[] header = strs[i].Split(':');
                    dalberoDataGridView1.Columns[i].HeaderText = header[0];
                   
                    if (header.Length > 1)
                        dalberoDataGridView1.Columns[i].Width = Convert.ToInt16(header[1]);

                }

                // A single column is stretched to fill the grid width.
                if (strs.Length == 1)
                    dalberoDataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;


            }
        }


       
       
       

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

            // An index of -1 falls back to column 0, so both entries may come from the same cell.
            if (this.ChooseTextIndex != -1)
                mChooseValue.Add(dalberoDataGridView1.CurrentRow.Cells[this.ChooseTextIndex].Value.ToString());
            else
                mChooseValue.Add(dalberoDataGridView1.CurrentRow.Cells[0].Value.ToString());

            if (this.ChooseValueIndex != -1)
                mChooseValue.Add(dalberoDataGridView1.CurrentRow.Cells[this.ChooseValueIndex].Value.ToString());
            else
                mChooseValue.Add(dalberoDataGridView1.CurrentRow.Cells[0].Value.ToString());

            bState = true;
            this.Close();
        }

       
        private void dalberoLabel1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public override void getServerData()
        {
            // Each comma-separated part of the filter parameter is passed as a separate argument.
            string[] filterParas = mFilterPara.Split(',');

            if (Pubvar.accWeb.filterBoxPara(mChooseItem, mFromFormName, filterParas, ref mDts) == false)
            {
                MessageBox.Show(Pubvar.accWeb.ErrMsg);
                return;

            }

            // Only the first returned table is copied into dtPara.
            if (mDts.Tables.Count > 0)
                dtPara = mDts.Tables[0].Copy();

        }
        String getFilterstr()
        {

            String whereStr = "";
            if (txt_find.Text.Trim() != "")
            {
                String findText = "";
                foreach (char ch in txt_find.Text.Trim())
                {
                    // Brackets make wildcard and bracket characters literal in the DataTable
                    // expression, and a doubled quote keeps it inside the string literal.
                    if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                        findText += "[" + ch + "]";
                    else if (ch == '\'')
                        findText += "''";
                    else
                        findText += ch;
                }

                foreach (DataColumn cl in mDts.Tables[0].Columns)
                {
                    // For text "a%b" and columns Name and Code, this builds "Name like '%a[%]b%'
                    // or Code like '%a[%]b%' or ".
                    whereStr += string.Format("{0} like '%{1}%' or ", cl.ColumnName, findText);

                }

                // Cutting three characters removes the final "or ", leaving a trailing space that
                // Select accepts.
                return whereStr.Substring(0, whereStr.Length - 3);
            }
            else
                return "";
               



        }
        public override void DisplayData()
        {
            dalberoDataGridView1.Rows.Clear();

            if (mDts.Tables.Count > 0)
            {
                int index = 0;
                // An empty filter string makes Select return every row.
                DataRow[] rows = mDts.Tables[0].Select(getFilterstr());

                foreach (DataRow dr in rows)
                {
                    index = dalberoDataGridView1.Rows.Add();
                    DataGridViewRow dgr = dalberoDataGridView1.Rows[index];

                    // Values are copied by position up to the shorter of the grid width and the
                    // row length, so extra data columns are dropped.
                    for (int c = 0; c < dgr.Cells.Count && c < dr.ItemArray.Length; c++)
                        dgr.Cells[c].Value = dr[c];

                }

                if (dalberoDataGridView1.Rows.Count != 0)
                    this.dalberoDataGridView1.BeginEdit(true);
            }



        }

        /// <summary>
        /// Re-filters on every keystroke against the data already loaded, without a new server
        /// call.
        /// </summary>
        private void txt_find_TextChanged(object sender, EventArgs e)
        {
            this.DisplayData();
        }
    }
}
