/*
 * Grid helpers: CreatDataGrid replaces all rows with the rows of a named table in a DataSet, and
 * initDataGrid empties the grid.
 */
using System.Data;
using System.Windows.Forms;

namespace CCSControl
{
    public class DalberoDataGridView : DataGridView
    {
        /// <summary>
        /// 把数据表的行填入表格已有的列
        /// </summary>
        public void CreatDataGrid(string tTableName, DataSet tDs)
        {
            Rows.Clear();
            foreach (DataRow dr in tDs.Tables[tTableName].Rows)
            {
                DataGridViewRow dgr = Rows[Rows.Add()];
                // Cells are filled by position and stop at the shorter of the two. A 5-column grid
                // and a 3-column table leave cells 3 and 4 empty. The grid needs columns
                // beforehand, or Rows.Add throws.
                for (int c = 0; c < dgr.Cells.Count && c < dr.ItemArray.Length; c++)
                    dgr.Cells[c].Value = dr[c];
            }
        }

        public void initDataGrid(string tTableName)
        {
            Rows.Clear();
        }
    }
}
