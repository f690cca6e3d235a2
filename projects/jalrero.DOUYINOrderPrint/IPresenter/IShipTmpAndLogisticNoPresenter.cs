// IShipTmpAndLogisticNoPresenter: the interface of ShipTmpAndLogisticNoPresenter, written from OrdersPrintPresenter's calls (part 186 and its
// written half) after the PDD tool's (no part holds it).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
        Sys_shipTemplate ShipTemplate { get; }
        string Printer { get; }
        void Start(DevExpress.XtraEditors.XtraUserControl logisticNoView, bool isShowPrinter, bool isMultiPrinter, bool isShowCount);
        string Check();
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        Bill_printSet GetPrintSet();
        void SavePrinterAndTmp(Bill_printSet billPrintSet);
        string GetUserConfig(string configType, string configGroup, string configKey, string defaultValue);
        void SaveUserConfig(string configType, string configGroup, string configKey, string value);
        Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo entity);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void SaveShipTemplate(Sys_shipTemplate template);
        void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint);
        void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao);
        void SendGoodsAddressManage(int templateId);
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        IList<Sys_shipTemplate> GetAllShipTemplate();
        Sys_shipTemplate GetShipTemplateById(int id);
    }
}
