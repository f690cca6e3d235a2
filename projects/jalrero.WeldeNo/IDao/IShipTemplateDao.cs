// IShipTemplateDao: the interface of ShipTemplateDao (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Open.Paipai.Item;
using Open.Paipai.Util;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Net.Sockets;
using System.Text;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.Tool;

namespace jalrero.WeldeNo.IDao
{
    public interface IShipTemplateDao
    {
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder, int sysId);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        Sys_shipTemplate GetShipTemplateById(int id);
        IList<Bill_logisticsNo> GetAllBillLogisticsNo();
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
        DataTable GetShowShipCompnay();
        IList<Sys_shipTemplate> GetShipTemplate();
        IList<Sys_invoiceTmp> GetInvoiceTmp();
        IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId);
        bool IsDzmd(string shipCompanyname);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp);
    }
}
