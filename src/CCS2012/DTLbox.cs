namespace CCS2012
{
  /// <summary>
  /// 单个日期时间 yyyy-MM-dd HH:mm:ss
  /// </summary>
  public class DTLbox : DLbox
  {
    public DTLbox()
    {
      // getValue formats with this pattern, so the value carries the time too.
      this.dateTimePicker1.CustomFormat = "yyyy-MM-dd HH:mm:ss";
      Type = "DTL";
    }
  }
}
