/*
 * Single-date box: it hides the second picker and its label, shrinks to the first row, and returns
 * only the first picker's formatted date.
 */
namespace CCS2012
{
  /// <summary>
  /// 单个日期 yyyy-MM-dd: 只显示日期区间的第一行
  /// </summary>
  public class DLbox : Dbox
  {
    public DLbox()
    {
      this.label2.Visible = false;
      this.dateTimePicker2.Visible = false;
      this.Height = this.dateTimePicker2.Top;
      Type = "DL";
    }

    public override string getValue()
    {
      return dateTimePicker1.Value.ToString(dateTimePicker1.CustomFormat);
    }

    public void setValue(string sTitle, string dt)
    {
      setValue(sTitle, dt, dt);
    }
  }
}
