// IShipTemplateDao: the interface of ShipTemplateDao (projects/jalrero.YHDOrderPrint/Dao/ShipTemplateDao.cs), written from that implementer; no part holds it.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Pop.Dto;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using YhdSdk;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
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
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);
        void DeleteShipTemplateById(int templateId);
        System.Data.DataTable GetShowShipCompnay();
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp);
        bool IsDzmd(string shipCompanyname);
    }
}
