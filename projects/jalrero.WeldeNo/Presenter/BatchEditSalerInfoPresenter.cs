// BatchEditSalerInfoPresenter: no part of this tool holds it; taken from the order query tool's (projects/jalrero.OrderSaleQuery/Presenter/BatchEditSalerInfoPresenter.cs), the same class of this tool's family, in this tool's namespace.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.Presenter
{
    public class BatchEditSalerInfoPresenter : IBatchEditSalerInfoPresenter
    {
        private BatchEditSalerInfoView _batchEditSalerInfoView;
        private readonly IBatchEditSalerInfoService _batchEditSalerInfoService;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private IList<Bill_order> _outOrders;

        public BatchEditSalerInfoPresenter(IBatchEditSalerInfoService batchEditSalerInfoService,
                                           IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _batchEditSalerInfoService = batchEditSalerInfoService;
        }

        #region IBatchEditSalerInfoPresenter 成员

        public BatchEditSalerInfoView View
        {
            get
            {
                if (_batchEditSalerInfoView == null)
                {
                    _batchEditSalerInfoView = new BatchEditSalerInfoView();
                    _batchEditSalerInfoView.Presenter = this;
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
                    _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }
                return _chooseSalerPresenter;
            }
        }

        public DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> remarks;
            Dictionary<int, Bill_deliveryAddress> deliveryMap;
            IList<Bill_order> billOrderList = _batchEditSalerInfoService.GetBillOrders(orderCodeId, out remarks, out deliveryMap);

            //没有符合要求的订单
            if (billOrderList == null || billOrderList.Count < 1)
            {
                View.ShowErrors();
                billOrders = null;
                return DialogResult.Cancel;
            }


            View.BindView(billOrderList, remarks, deliveryMap);

            IList<int> shopids = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopids.Contains(billOrderList[i].Shopid))
                {
                    shopids.Add(billOrderList[i].Shopid);
                }
            }

            Presenter.Start(View.chooseSalerView, shopids);
            DialogResult result = View.ShowDialog();
            billOrders = _outOrders;
            return result;
        }

        #endregion


        #region IPresenterBase 成员

        public void Dispose()
        {
            _batchEditSalerInfoView.Presenter = null;
            _batchEditSalerInfoView.Dispose();
            _batchEditSalerInfoView = null;
        }

        #endregion

        #region IBatchEditSalerInfoPresenter 成员

        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public void OnUpdateAddredd(IList<Bill_order> orderList)
        {
            _outOrders = orderList;
            Presenter.SaveOrder(orderList, true);
        }

        public string Check()
        {
            return Presenter.Check();
        }

        #endregion
    }
}
