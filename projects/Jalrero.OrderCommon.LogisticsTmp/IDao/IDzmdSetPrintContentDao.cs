/*
 * Data-access contract that reads and saves two kinds of product-info text per ship template, one
 * also taking the previous text, plus template lookup and a combined template-and-labels save.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
namespace Jalrero.OrderCommon.LogisticsTmp.IDao
{
    public interface IDzmdSetPrintContentDao : IDaoBase
    {
        void SaveDzmdPrdInfo(int sysShipTemplateId, string PrdInfos);
        string SelectDzmdPrdInfo(string id);
        void SaveCNPrintPrdInfo(int sysShipTemplateId, string PrdInfos,string OldPrdInfos);
        string SelectCNPrintPrdInfo(string id);
        Sys_shipTemplate GetShipTemplateById(int id);
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);
    }
}
