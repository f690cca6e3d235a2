// IManageShortTitleService: written from its implementer (ManageShortTitleService.cs): its public members.
using Renrafen.ApiClient.Models.Express.Order;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;

namespace jalrero.VPHOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id,string code,out Dictionary<string,string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
    }
}
