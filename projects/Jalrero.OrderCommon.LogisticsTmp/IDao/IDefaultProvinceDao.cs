/*
 * Data-access contract for per-template province text: read and save it by template id, list
 * templates, and fetch a delivery record by system id and id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
namespace Jalrero.OrderCommon.LogisticsTmp.IDao
{
    public interface IDefaultProvinceDao : IDaoBase
    {
        string getProvincesById(int tempId);
        void SaveProvinces(int tempId, string provinces);
        System.Collections.Generic.IList<Sys_shipTemplate> GetNotNullUsesShipTemplate();
        Bill_delivery GetBillDeliveryAddress(int sysId,int id);
    }
}
