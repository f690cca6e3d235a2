// IShipTemplateService: the service interface of ShipTemplateService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Template;
using Jalrero.OrderCommon.Common.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.IService
{
    public interface IShipTemplateService
    {
        IList<Bill_logisticsNo> GetAllBillLogisticsNo();
        IList<Sys_invoiceTmp> GetInvoiceTmp();
        IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate();
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show);
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        Sys_shipTemplate GetTemplateByName(string shipTemplateName);
        void UpdateShiptemplatePrintInfo(string printInfo, string shiptemplatename);
        IList<Bill_printerToTemplate> GetPrinterToTem();
        void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate);
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);
        void DeleteShipTemplateById(int templateId);
        ShipTemplateEntity GetReducationData(int templateId,int prototypeId);
        DataTable GetShowShipCompnay();
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp);
        IList<Bill_printerToTemplate> GetAllPrinterToTmps();
        bool IsDzmd(string shipCompanyname);
    }
}
