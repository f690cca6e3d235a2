// IManageDeleveryPresenter: the presenter interface of ManageDeleveryPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IManageDeleveryPresenter
    {
        void Start(ref Bill_deliveryAddress billDeliveryAddress);
        void Start();
        void Refresh();
        void Dispose();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }
}
