/*
 * Presenter contract that passes the product-info reads and saves through, together with template
 * lookup and saving, and adds a Start entry point.
 */
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.LogisticsTmp.IPresenter
{
    public interface IDzmdSetPrintContentPresenter : IPresenterBase
    {
        void SaveDzmdPrdInfo(int sysShipTemplateId, string PrdInfos);
        string SelectDzmdPrdInfo(string id);


        void SaveCNPrintPrdInfo(int sysShipTemplateId, string PrdInfos, string OldPrdInfos);
        string SelectCNPrintPrdInfo(string id);

        Sys_shipTemplate GetShipTemplateById(int id);
        /// <summary>
        /// Starts the screen for a given template, with a flag selecting the CaiNiao variant.
        /// </summary>
        void Start(Sys_shipTemplate template, bool isCaiNiao);
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);
    }
}
