// IDistributeOrderPresenter: the presenter interface of DistributeOrderPresenter, written from it and OrderListPresenter's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IDistributeOrderPresenter
    {
        void Start(IList<Bill_order> orderList);
        void Dispose();
        IList<Bean> GetSupplierList(int shopId);
        bool DistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError);
        bool CancleDistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError);
    }
}
