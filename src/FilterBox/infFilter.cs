/*
 * Each member addresses its target by an int index. How indexes map to boxes or constants is left
 * to the implementer.
 */
namespace CCS2012
{
    /// <summary>
    /// 筛选框读取其他筛选框的值和常量, 设置其他筛选框的状态
    /// </summary>
    public interface infFilter
    {
        string ReadTextValue(int nIndex);

        string ReadConstant(int nIndex);

        void SetEnabled(int nIndex, bool tEnabled);

        void ClearChooseValue(int nIndex);
    }
}
