/*
 * Service contract with the same six members as the matching DAO, so an implementation can forward
 * each call.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.LogisticsTmp.IService
{
    public interface IDzmdSetPrintContentService : IServiceBase
    {
        void SaveDzmdPrdInfo(int sysShipTemplateId, string PrdInfos);
        string SelectDzmdPrdInfo(string id);
        void SaveCNPrintPrdInfo(int sysShipTemplateId, string PrdInfos, string OldPrdInfos);
        string SelectCNPrintPrdInfo(string id);
        Sys_shipTemplate GetShipTemplateById(int id);
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);
    }
}
