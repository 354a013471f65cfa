namespace CCS2012
{
  /// <summary>
  /// 日期时间区间 yyyy-MM-dd HH:mm:ss, 值为 "开始,结束"
  /// </summary>
  public class DTbox : Dbox
  {
    public DTbox()
    {
      // getValue formats each picker by its own CustomFormat, so both change together.
      this.dateTimePicker1.CustomFormat = "yyyy-MM-dd HH:mm:ss";
      this.dateTimePicker2.CustomFormat = "yyyy-MM-dd HH:mm:ss";
      Type = "DT";
    }
  }
}
