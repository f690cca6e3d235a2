// IOrdersPrintDao: the print store of the download and the print services, written from its callers PrintDeleverBaseService and PrintLogisticsBaseService after the
// Kuaishou tool's interface (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;

namespace jalrero.ZZPTOrderPrint.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        IList<Bill_itemShortName> GetAllShortName();
        LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId);
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId);
        string SelectDzmdPrdInfo(string id);
    }
}
