// IShipTmpAndLogisticNoPresenter: the presenter interface of ShipTmpAndLogisticNoPresenter, written from it and its callers (the members they call); no part of this tool holds it.
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
            void CanDzmdManage(int Id);
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show = null);
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        Bill_printSet GetPrintSet();
        IList<string> GetPrinters();
        Sys_shipTemplate GetShipTemplateById(int id);
        DataTable GetShowShipCompnay();
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        bool IsDzmd(string shipCompanyname);
        void OnShipTemplateManage(string templateName,bool isCaiNiaoPrint);
        void SavePrinterAndTmp(Bill_printSet billPrintSet);
        void SaveShipTemplate(Sys_shipTemplate template);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        void SendGoodsAddressManage(int templateId);
        Sys_shipTemplate ShipTemplate { get; }
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
        Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
            Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        string Check();
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        string Printer { get; }
        void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter,bool IsShowCount);
        void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int TempId);
            void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
    
    
    
    
    }
}
