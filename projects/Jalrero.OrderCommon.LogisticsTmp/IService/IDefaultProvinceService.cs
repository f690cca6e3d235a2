/*
 * Service contract mirroring the default-province DAO, without its delivery-address lookup.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
namespace Jalrero.OrderCommon.LogisticsTmp.IService
{
    public interface IDefaultProvinceService : IServiceBase
    {
        string getProvincesById(int tempId);
        void SaveProvinces(int tempId, string provinces);
        System.Collections.Generic.IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetNotNullUsesShipTemplate();
    }
}
