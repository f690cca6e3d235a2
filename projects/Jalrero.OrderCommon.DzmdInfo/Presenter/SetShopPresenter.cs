// SetShopPresenter: the presenter of ISetShopPresenter (part 140), which no part holds, written from its callers (the order tools' 打印设置:
// 电子面单店铺 / 分配可打印店铺) and from the settings the e-waybill presenters read: for each of the user's shops, the shop of the waybill
// service whose numbers it gets (AppConfig/<map key>/<shop id>), and the switch that makes them read it (AppConfig/<switch>/<switch>Value).
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class SetShopPresenter : ISetShopPresenter
    {
        /// <summary>
        /// 菜鸟电子面单的淘宝店铺（CainiaoWaybillCodeGetPresenter 读 SetDzmdShop）
        /// </summary>
        public void Start()
        {
            Show("淘宝", 1, "IsSetDzmdShop", "SetDzmdShop");
        }

        /// <summary>
        /// 京东无界电子面单的京东店铺（WjWaybillCodeGetPresenter 读 SetWJMultiShop）
        /// </summary>
        public void ShowMultiStoreView()
        {
            Show("京东", 9, "IsMultiStore", "SetWJMultiShop");
        }

        /// <summary>
        /// 拼多多电子面单的拼多多店铺（PddWaybillCodeGetPresenter 读 SetPddDzmdShop）
        /// </summary>
        public void ShowPddView()
        {
            Show("拼多多", 26, "IsSetPddDzmdShop", "SetPddDzmdShop");
        }

        /// <summary>
        /// 抖音电子面单的抖音店铺（NewMELLEDORWaybillCodeGetPresenter 读 SetMELLEDORDzmdShop）
        /// </summary>
        public void ShowMELLEDORView()
        {
            Show("抖音", 50, "IsSetMELLEDORDzmdShop", "SetMELLEDORDzmdShop");
        }

        /// <summary>
        /// 抖音厂家代发电子面单的抖音店铺
        /// </summary>
        public void ShowDYDDView()
        {
            using (SetDYDDShopView view = new SetDYDDShopView())
            {
                view.InitalView(ToolServer.ShopData.GetShops(), ToolServer.ShopData.GetShopsBySys(50));
                view.ShowDialog();
            }
        }

        private static void Show(string platform, int sysId, string switchKey, string mapKey)
        {
            using (SetShopView view = new SetShopView(platform, switchKey, mapKey))
            {
                view.InitalView(ToolServer.ShopData.GetShops(), ToolServer.ShopData.GetShopsBySys(sysId));
                view.ShowDialog();
            }
        }
    }
}
