// IManageDeleveryPresenter: the presenter interface of ManageDeleveryPresenter, written from OrderListPresenter's, ChooseSalerPresenter's and the sender dialogs' calls, as the Taobao tool's (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IManageDeleveryPresenter
    {
        void Start();
        void Start(out Bill_deliveryAddress billDeliveryAddress);
        void Refresh();
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void Dispose();
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void Delete(int id);
        void SetDefult(int id);
        void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }
}
