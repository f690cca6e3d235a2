using jalrero.BBOrderPrint.DbEntity;
using Xunit;

namespace jalrero.BBOrderPrint.Tests
{
    /// <summary>
    /// The Beibei status mapping that the order download rests on: the platform's states 1-7 onto the tool's order states and their names.
    /// </summary>
    public class BbOrderStateTests
    {
        [Theory]
        [InlineData(1, "待付款")]
        [InlineData(2, "待发货")]
        [InlineData(3, "已发货")]
        [InlineData(4, "交易成功")]
        [InlineData(5, "交易关闭")]
        [InlineData(6, "交易关闭")]
        [InlineData(7, "退款中")]
        public void PlatformStateMapsToTheToolsStateAndName(int platformState, string name)
        {
            int state = OrderStateGetter.GetOrderStateByState(platformState);

            Assert.Equal(name, OrderStateGetter.GetGetOrderStateByState(state));
            Assert.Equal(name, OrderStateGetter.GetGetOrderStateByEnum((OrderStateEnum)state));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(8)]
        public void UnknownPlatformStateIsNoStateAndHasNoName(int platformState)
        {
            int state = OrderStateGetter.GetOrderStateByState(platformState);

            Assert.Equal(-1, state);
            Assert.Equal("", OrderStateGetter.GetGetOrderStateByState(state));
        }
    }
}
