namespace CCS2012
{
  /// <summary>
  /// 日期时间区间, 标题是复选框, 显示 Check: 只有勾选的才作为条件
  /// </summary>
  public class DTbox20 : DTbox
  {
    public DTbox20()
    {
      // The checkbox shows the title and drives Check, replacing the plain label.
      this.checkBox1.Visible = true;
      this.label1.Visible = false;
    }
  }
}
