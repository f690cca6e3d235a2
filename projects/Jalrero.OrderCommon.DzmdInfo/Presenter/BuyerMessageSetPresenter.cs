// BuyerMessageSetPresenter: the presenter of IBuyerMessageSetPresenter (part 140), which no part holds, written from its caller (the MT tool's
// 系统设置 → 备注提示设置, OrderListPresenter.ShowBuyerMessageSet): it opens the written BuyerMessageSetView.
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class BuyerMessageSetPresenter : IBuyerMessageSetPresenter
    {
        public void Start()
        {
            using (BuyerMessageSetView view = new BuyerMessageSetView())
            {
                view.ShowDialog();
            }
        }
    }
}
