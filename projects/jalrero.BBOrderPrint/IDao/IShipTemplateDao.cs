// IShipTemplateDao.cs: this tool's copy of the Kuaishou tool's file of the same name (projects/jalrero.KSOrderPrint/IDao), for the Beibei tool (no part of this tool holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IDao
{
    public interface IShipTemplateDao
    {
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        IList<Bill_printerToTemplate> GetAllPrinterToTmps();
        
        List<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        
        IList<Bill_printerToTemplate> GetPrinterToTem();
        void SaveShipTemplate(Sys_shipTemplate template);

        DataTable GetShowShipCompnay();
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        
        bool IsDzmd(string shipCompanyname);
        
    }
}
