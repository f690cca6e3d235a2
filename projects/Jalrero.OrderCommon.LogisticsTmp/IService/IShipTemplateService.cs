/*
 * Service contract for ship templates. It lists, looks up, saves, deletes and rebuilds templates,
 * and it manages printer-to-template links and logistic numbers. Three Synch members take whole
 * collections, and CreateShipTemplateEntity turns a stored template into the entity the other
 * members accept.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Data;
namespace Jalrero.OrderCommon.LogisticsTmp.IService
{
    public interface IShipTemplateService : IServiceBase
    {
        IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show);
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        IList<Bill_printerToTemplate> GetPrinterToTem();
        void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate);
        string SaveShipTemplateDzmd(ShipTemplateEntity entity);
        void AddDzmd(ShipTemplateEntity shipTemplateEntity);
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);
        void DeleteShipTemplateById(int templateId);
        ShipTemplateEntity GetReducationData(int templateId, int prototypeId);
        DataTable GetShowShipCompnay();
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        Sys_shipTemplate GetShipTemplateById(int id);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        /// <summary>
        /// Takes each template together with its list of labels in one dictionary.
        /// </summary>
        void SynchSysShipTemplate(IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dicShipTemplateAndLabels);
        void SynchPrinterToTemplate(IList<Bill_printerToTemplate> listBillPrinterToTemplate);
        void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp);
        void SynchBillLogisticsNo(IList<Bill_logisticsNo> listLogisticsNo);
        Sys_shipTemplate GetTemplateByName(string shipTemplateName);
        /// <summary>
        /// Overloads the list-based SaveShipTemplate for a single template.
        /// </summary>
        void SaveShipTemplate(Sys_shipTemplate template);
        ShipTemplateEntity CreateShipTemplateEntity(Sys_shipTemplate template);
        ShipTemplateEntity GetShipTemplateEntity(string shipTemplateName);
    }
}
