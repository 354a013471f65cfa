/*
 * Tests how SeekCondition builds a SQL where clause from its condition list, and that an empty
 * condition list yields an empty string.
 */
using Xunit;

namespace CCS2012.Tests
{
    public class SeekConditionTests
    {
        static SeekConditionParament Cond(string field, string mark, string value)
        {
            return new SeekConditionParament { Fieldname = field, Mark = mark, Value = value };
        }

        [Fact]
        public void GetWhereStr_SkipsEmptyAndAll_WrapsInLists_DoublesQuotes()
        {
            SeekCondition c = new SeekCondition();
            c.Condlist.Add(Cond("company.name", "=", "O'Neil"));
            c.Condlist.Add(Cond("orders.memo", "=", ""));
            c.Condlist.Add(Cond("orders.sale_id", "=", "全部"));
            c.Condlist.Add(Cond("orders.status", "IN", "'1','2'"));
            c.Condlist.Add(Cond("orders.qty", ">=", "5"));

            // Empty memo and the "全部" sale_id are dropped, O'Neil becomes 'O''Neil', the IN list
            // is wrapped in parentheses, 5 is quoted, and the rest are joined by " and ".
            Assert.Equal("company.name = 'O''Neil' and orders.status IN ('1','2') and orders.qty >= '5'", c.getWhereStr());
            Assert.Equal("", new SeekCondition().getWhereStr());
        }
    }
}
