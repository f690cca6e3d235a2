// BuyerMessagePresenter: the buyer message setting (买家留言) of PrintSetPresenter and OrderListPresenter; no part of this tool holds it: after the
// Kuaishou tool's (part 222), in this tool's namespace. Its window is the e-waybill module's 备注提示设置 (the same setting,
// OrderPrint/SetBuyerMessage/Show), which the list's 系统设置 opens too.
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Presenter
{
    /// <summary>
    /// 客户留言类
    /// </summary>
    public class BuyerMessagePresenter : IBuyerMessagePresenter, IPresenterBase
    {
        private readonly IBuyerMessageService _buyerMessageService = null;
        public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
        {
            this._buyerMessageService = buyerMessageService;
        }

        /// <summary>
        /// 展示窗口
        /// </summary>
        public void Start()
        {
            ObjectGetter.GetPresenter<IBuyerMessageSetPresenter>().Start();
        }

        /// <summary>
        /// 设置是否显示客户留言
        /// </summary>
        /// <param name="showMessage"></param>
        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);//保存是否显示客户留言的相关信息
        }
    }
}
