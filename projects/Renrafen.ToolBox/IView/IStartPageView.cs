/*
 * Declares the start page, which exposes itself as a UserControl so a host can embed it. Its
 * display methods receive other tools, shop order info, check results keyed by shop id, a news URL
 * and tool tips. Two prompt methods return a DialogResult. SettleAccountsImage switches the
 * settlement button's look on a flag.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IView
{
    interface IStartPageView :IViewBase
    {
        IStartPagePresenter Presenter
        {
            get;
            set;
        }

        UserControl ToUserControl();
        void DisplayOtherTools(IList<ToolViewEntity> listToolViewEntity);
        /// <summary>
        /// needRefreshStateInfoShopId names the one shop in shopList whose state info needs
        /// refreshing.
        /// </summary>
        void DisplayOrderInfo(IList<ShopViewEntity> shopList, int needRefreshStateInfoShopId);
        void DisplayCheckInfo(Dictionary<int, String> shopCheckInfo);
        void DisplayNews(String url);
        void DisplayToolTips(IList<ToolTipViewEntity> listToolTip);

        /// <summary>
        /// 未配置淘宝TopKey时的提示 YES为打开配置界面
        /// </summary>
        DialogResult DisplayConfigureTaobaoMessage();
        /// <summary>
        /// 未配置工具时的提示 YES为打开配置界面
        /// </summary>
        DialogResult DisplayConfigureToolsMessage(string toolName);
        void DisplayErrMessage(String message);
        /// <summary>
        /// 调整结算到帐按钮的显示
        /// </summary>
        /// <param name="isNewMessage"></param>
        void SettleAccountsImage(Boolean isNewMessage);
    }
}
