using Xunit;

namespace jalrero.DDDDOrderPrint.Tests
{
    public sealed partial class JobTests
    {
        /// <summary>
        /// 查询 with a keyword (also 根据商品属性搜索, which searches the row's 商品属性 as the keyword) finds the orders of that product property:
        /// the list query asks the schema for the column by its name as the tool's code writes it.
        /// </summary>
        [Fact]
        public void KeywordSearchFindsTheOrdersOfAProductProperty()
        {
            Download(2);

            Assert.Equal(new[] { "F1" }, Listed(-1, "白色"));
        }
    }
}
