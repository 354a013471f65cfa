using AccessWeb;

namespace CCS2012
{
    /// <summary>
    /// 公共变量, 由宿主程序设置
    /// </summary>
    public class Pubvar
    {
        /// <summary>
        /// 访问服务器的对象
        /// </summary>
        public static AccessWebClient accWeb;
    }
}
