// IShipTemplateDao: the interface of ShipTemplateDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using LogisticsShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IShipTemplateDao
    {
        IList<Bill_logisticsNo> GetAllBillLogisticsNo();
        IList<Sys_invoiceTmp> GetInvoiceTmp();
        IList<Sys_shipTemplate> GetShipTemplate();
        IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId);
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        IList<Bill_printerToTemplate> GetAllPrinterToTmps();
        List<ShipTemplateEntity> GetShipTemplateEntity(bool? show);
        List<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        ShipTemplateEntity GetReducationData(int prototypeId);
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        IList<Sys_shipTemplate> GetShipTemplateNoSystem();
        IList<Bill_printerToTemplate> GetPrinterToTem();
        void SaveShipTemplate(Sys_shipTemplate template);
        void UpdateShiptemplatePrintInfo(string printInfo, string shiptemplatename);
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);
        void DeleteShipTemplateById(int templateId);
        DataTable GetShowShipCompnay();
        Sys_shipTemplate GetShipTemplateById(int id);
        Sys_shipTemplate GetTemplateByName(string shipTemplateName);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp);
        bool IsDzmd(string shipCompanyname);
        DataTable GetCompanyIds();
    }
}
