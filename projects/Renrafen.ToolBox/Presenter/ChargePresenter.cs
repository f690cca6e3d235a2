/*
 * Decides whether a function needs a higher paid edition and, if asked, shows an order dialog for
 * it. NeedOrderHighVer asks the charge service whether the edition is needed and then whether the
 * user is white-listed. Negative answers go into a static list shared by all instances, so later
 * calls for the same code skip the service. The dialog view is created lazily and discarded after
 * each showing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.View;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    class ChargePresenter : IChargePresenter, IPresenterBase
    {
        #region 声明
        /// <summary>
        /// 服务
        /// </summary>
        private IChargeService _service = null;
       
        #endregion

        #region 构造事件  
        public ChargePresenter(IChargeService service)
        {
            _service = service;
        }
        #region 属性 

        /// <summary>
        /// 视图
        /// </summary>
        private ChargeView _chargeView = null;
        /// <summary>
        /// 视图
        /// </summary>
        private ChargeView View
        {
            get
            {
                // Built on first use and wired back to this presenter so the view can raise
                // OnOpenOrderUrl.
                if (_chargeView == null)
                {
                    _chargeView = new ChargeView();
                    _chargeView.Presenter = this; 
                }
                return _chargeView;
            }
        }
        #endregion
        #endregion

        #region 升级订购
        /// <summary>
        /// 事件：打开网店订购地址
        /// </summary>
        /// <param name="shopId"></param>
        public void OnOpenOrderUrl(int shopId)
        { 
            string orderUrl = GetOrderUrl(shopId); 

            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(orderUrl);  

        }
        /// <summary>
        /// 显示订购界面
        /// </summary>
        /// <param name="chargeViewEntity"></param>
        public void ShowOrderView(ChargeViewEntity chargeViewEntity)
        {
            if (chargeViewEntity == null)
            {
                return;
            }
            View.ShowUseDialog(chargeViewEntity);
            // Clearing the field makes the next access to View build a new form instead of reusing
            // the one just shown.
            _chargeView = null; 
        }

        /// <summary>
        /// 得到某个店铺订购的网址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public string GetOrderUrl(int shopId)
        {
            return _service.GetOrderUrl(shopId); 
        }
        #endregion

        /// <summary>
        /// 判断是否需要高级版本
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="showOrderWindow">如果满足限制，是否弹出订购窗口</param>
        /// <returns></returns>
        private static IList<string> _noNeedOrderHighVerFun = new List<string>();
        /// <summary>
        /// Returns true when the function is blocked, and an empty code always counts as blocked.
        /// Codes are upper-cased and trimmed first, so " abc" and "ABC" share one cache entry. Only
        /// "not needed" answers are cached, so a blocked code queries the service again on every
        /// call.
        /// </summary>
        public bool NeedOrderHighVer(string funCode, string funName, bool showOrderWindow)
        {
            if (string.IsNullOrEmpty(funCode))
            {
                return true;
            }
            funCode = funCode.ToUpper().Trim();
            if (_noNeedOrderHighVerFun.Contains(funCode))
            {
                return false;
            }
            string orderName = string.Empty;
            bool needHighVer=  _service.NeedOrderHighVer(funCode, out orderName);
            if(!needHighVer)
            {
                _noNeedOrderHighVerFun.Add(funCode);
                return false;
            }

            // Reached only when the service says the higher edition is needed; a white-listed user
            // is then cached as not needing it for this code.
            bool inWhiteList = _service.InWhiteList();
            if (inWhiteList)
            {
                _noNeedOrderHighVerFun.Add(funCode);
                return false;
            }
            if (showOrderWindow)
            {
                ChargeViewEntity chargeViewEntity = new ChargeViewEntity();
                // The dialog is tied to no particular shop (ShopId 0), and its text embeds funName
                // and the order name the service returned.
                chargeViewEntity.ShopId = 0;
                chargeViewEntity.NeedPay = true;
                chargeViewEntity.FunCode = funCode;
                chargeViewEntity.Title = "升级订购提示";
                chargeViewEntity.ChargeInfo = "功能<" + funName + ">需要至少一个已配置网店订购了【" + orderName + "】后才能使用。"
                    + Environment.NewLine + "请先升级订购【" + orderName + "】，再使用该功能！"
                    + Environment.NewLine
                     + Environment.NewLine + "若您已将某网店升级为【" + orderName + "】，请在起始页下方的网店配置中【刷新】该网店，再单击打开本功能"
                      ;
                ShowOrderView(chargeViewEntity);
            }
            return true;
        }
    }
}
