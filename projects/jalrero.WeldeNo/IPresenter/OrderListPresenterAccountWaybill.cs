// The account-mode (CaiNiaoPrintType "ByAccount") e-waybill calls that OrderListView makes on its presenter (TMSNewWaybillGet, TMSDisCard):
// this tool's OrderListPresenter holds only the shop-mode calls, so these hand the orders to them (GetNewDzmdCode, Cancel).
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;

namespace jalrero.WeldeNo.IPresenter
{
    public static class OrderListPresenterAccountWaybill
    {
        public static void TMSNewWaybillGet(this IOrderListPresenter presenter, IList<Bill_order> billOrderList)
        {
            presenter.GetNewDzmdCode(billOrderList);
        }

        public static void TMSDisCard(this IOrderListPresenter presenter, IList<Bill_order> billOrderList)
        {
            presenter.Cancel(billOrderList);
        }
    }
}
