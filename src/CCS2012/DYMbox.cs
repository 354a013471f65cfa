namespace CCS2012
{
  /// <summary>
  /// 月份区间 yyyy-MM, 值为 "开始,结束"
  /// </summary>
  public class DYMbox : Dbox
  {
    public DYMbox()
    {
      // Only year and month reach getValue, and the day part is dropped.
      this.dateTimePicker1.CustomFormat = "yyyy-MM";
      this.dateTimePicker2.CustomFormat = "yyyy-MM";
      Type = "DYM";
    }
  }
}
