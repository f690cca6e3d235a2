// IShipTemplateDao: the dao interface its KS callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no KS part holds it or its implementation.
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
