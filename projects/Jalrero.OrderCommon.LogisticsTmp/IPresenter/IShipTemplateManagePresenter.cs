/*
 * Presenter contract for ship-template management. It covers two Start overloads, listing and
 * lookup by id or name, saves, deletion and refresh. It also provides logistic-number lookup per
 * template and printer, and a separate entry for the custom template view.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
namespace Jalrero.OrderCommon.LogisticsTmp.IPresenter
{
    public interface IShipTemplateManagePresenter : IPresenterBase
    {
        void Start();
        /// <summary>
        /// Opens the screen on a named template, with a flag for CaiNiao printing.
        /// </summary>
        void Start(string templateName, bool isCaiNiaoPrint);
        string SaveShipTemplateDzmd(ShipTemplateEntity entity);
        IList<Sys_shipTemplate> GetDzmdBaseTemplate();
        void AddDzmd(ShipTemplateEntity shipTemplateEntity);
        IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show);
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);
        void DeleteShipTemplateById(int templateId);
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        void Refresh();
        ShipTemplateEntity GetReducationData(int templateId, int prototypeId);
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        Sys_shipTemplate GetShipTemplateById(int id);
        Sys_shipTemplate GetTemplateByName(string shipTemplateName);
        void SaveShipTemplate(Sys_shipTemplate template);
        void StartPddZdTemplateSetView();
    }
}
