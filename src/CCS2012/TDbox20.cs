/*
 * Drop-down filter box whose first item is the whole default string and whose further items are
 * rows of a list fetched through Pubvar.accWeb by the box's Name and form name. getValue maps the
 * selection back: the first item, or no selection, yields the default, quoted per '+' part when
 * Mark is in. Any later item yields its row's value column, quoted with inner quotes doubled when
 * Mark is in. A committed selection clears the boxes listed in ClearIndex.
 */
using System;
using System.Data;

namespace CCS2012
{
  /// <summary>
  /// 从服务器的列表(名为 Name)中选择一项, 第一项是默认值(以 + 分隔的一个或多个值)
  /// </summary>
  public class TDbox20 : TDbox
  {
    private DataTable mDt;
    private infFilter mFilterReadValue;

    public TDbox20(infFilter tFilterReadValue)
    {
      this.comboBox1.SelectionChangeCommitted += new EventHandler(this.comboBox1_SelectionChangeCommitted);
      mFilterReadValue = tFilterReadValue;
    }

    public override string getValue()
    {
      bool bIn = Mark.ToLower().Trim() == "in";
      if (comboBox1.SelectedIndex <= 0)
      {
        return mDefaultValue == "" || !bIn ? mDefaultValue : "'" + mDefaultValue.Replace("+", "','") + "'";
      }
      // Items are offset by one from rows because item 0 is the default, so item 3 reads row 2.
      string sValue = mDt.Rows[comboBox1.SelectedIndex - 1][ChooseValueIndex == -1 ? 0 : ChooseValueIndex].ToString();
      return bIn ? "'" + sValue.Replace("'", "''") + "'" : sValue;
    }

    public void setValue(string sTitle, string sGridTitle, string dt)
    {
      label1.Text = sTitle;
      GridTitle = sGridTitle;
      mDefaultValue = dt;
      comboBox1.Items.Clear();
      comboBox1.Items.Add(dt);
      DataSet tDs = new DataSet();
      if (Pubvar.accWeb != null && Pubvar.accWeb.filterBoxPara(Name, frmName, new string[0], ref tDs) && tDs.Tables.Count > 0)
      {
        mDt = tDs.Tables[0];
        foreach (DataRow r in mDt.Rows)
        {
          comboBox1.Items.Add(r[ChooseTextIndex == -1 ? 0 : ChooseTextIndex].ToString());
        }
      }
      ClearValue();
    }

    private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e)
    {
      if (this.ClearIndex.Length != 0 && this.ClearIndex[0] != "")
      {
        foreach (string s in this.ClearIndex)
        {
          mFilterReadValue.ClearChooseValue(Convert.ToInt16(s));
        }
      }
    }
  }
}
