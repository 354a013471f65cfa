namespace CCS2012
{
  /// <summary>
  /// 日期区间, 标题是复选框, 显示 Check: 只有勾选的才作为条件
  /// </summary>
  public class Dbox20 : Dbox
  {
    public Dbox20()
    {
      // The checkbox carries the same title text as the hidden label.
      this.checkBox1.Visible = true;
      this.label1.Visible = false;
    }
  }
}
