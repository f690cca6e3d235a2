/*
 * Runs the batch edit of sender info for a set of orders. Start loads the orders and their default
 * sender data through the service and binds them into the dialog. It then hands the embedded
 * chooser control and the distinct shop ids to the chooser presenter and shows the dialog modally.
 * When OnUpdateAddredd is called, the edited orders are kept and saved through the chooser
 * presenter, and Start returns them through its out parameter once the dialog closes. Dispose uses
 * the view field directly, so it expects View to have been read at least once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.ToolTools;

namespace jalrero.MTOrderPrint.Presenter
{
    public class BatchEditSalerInfoPresenter : IBatchEditSalerInfoPresenter
    {
        private BatchEditSalerInfoView _batchEditSalerInfoView;
        private IBatchEditSalerInfoService _batchEditSalerInfoService;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private IList<Bill_order> _outOrders;
        public BatchEditSalerInfoPresenter(IBatchEditSalerInfoService batchEditSalerInfoService,IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _batchEditSalerInfoService = batchEditSalerInfoService;
        }

        public BatchEditSalerInfoView View
        {
            get
            {
                if (_batchEditSalerInfoView == null)
                {
                    // Links the new view back to this presenter; Dispose clears this link before
                    // disposing the view.
                    _batchEditSalerInfoView = new BatchEditSalerInfoView { Presenter = this };
                }
                return _batchEditSalerInfoView;
            }
        }

        public IChooseSalerPresenter Presenter
        {
            get
            {
                if (_chooseSalerPresenter == null)
                {
                    // Resolved through ObjectGetter on first use and kept for the rest of this
                    // presenter's life.
                    _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }
                return _chooseSalerPresenter;
            }
        }

        /// <summary>
        /// 批量修改发件人
        /// </summary>
        /// <param name="orderCodeId"></param>
        /// <returns></returns>
        public DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> dicDefault;
            Dictionary<int, Bill_deliveryAddress> dicShopDefaultAddress;
            IList<Bill_order> list = _batchEditSalerInfoService.GetBillOrders(orderCodeId, out dicDefault, out dicShopDefaultAddress);
            // A null or empty result shows the view's error and returns Cancel without opening the
            // dialog, with billOrders set to null.
            if (list == null || list.Count < 1)
            {
                View.ShowErrors();
                billOrders = null;
                return DialogResult.Cancel;
            }

            View.BindView(list, dicDefault, dicShopDefaultAddress);

            // Collects each shop id once, in first-seen order. For example, orders from shops 3,
            // 5, 3 give [3, 5].
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < list.Count; i++)
            {
                if (!shopIdList.Contains(list[i].Shopid))
                {
                    shopIdList.Add(list[i].Shopid);
                }
            }
            Presenter.Start(View.chooseSalerView, shopIdList);

           DialogResult dr= View.ShowDialog();
           // _outOrders is only set when OnUpdateAddredd runs. If it did not run during this
           // dialog, the field holds whatever an earlier run left, or null.
           billOrders = _outOrders;
           return dr;
        }

        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 保存并更新
        /// </summary>
        /// <param name="orderList"></param>
        public void  OnUpdateAddredd(IList<Bill_order> orderList)
        {
            _outOrders = orderList;
            // The true flag makes the chooser presenter apply its current sender choice to these
            // orders and persist them through its service.
            Presenter.SaveOrder(orderList, true);
        }

         public string Check()
        {
           return Presenter.Check();
        }

         public void Dispose()
         {
             _batchEditSalerInfoView.Presenter = null;
             _batchEditSalerInfoView.Dispose();
             _batchEditSalerInfoView = null;
         }
    }
}
