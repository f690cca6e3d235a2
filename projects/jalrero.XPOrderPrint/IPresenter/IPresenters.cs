// The presenter interfaces of the tool that its registers (PresenterRegister, part 199) bind and its views call, written from the presenters
// written beside them and those views' calls (no part of this tool holds them). IShipTmpAndLogisticNoPresenter is only the type of the single
// print dialog's field (SinglePrintView, part 132), which nothing sets.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.DbEntity.ViewEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.XPOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
    }

    public interface IOrderListPresenter : IPresenterBase
    {
        void Start();
        IList<BeanWithImg> GetShops();
        bool CreateNewShop();
        IList<Bill_order> GetOrderList(int shopId, int state);
        DownloadMessage DownloadOrder(OrderConditionEntity orderConditionEntity);
        bool EditSellerNote(IList<int> orderIds);
        bool EditPrintInfo(IList<int> orderIds);
        string SetSaler(IList<int> orderIds);
        bool SortSetting();
        string SendItem(IList<int> orderIds);
        void PrintWaybill(IList<int> orderIds);
    }

    public interface IBatchEditSellerNotePresenter : IPresenterBase
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void OnUpdateRemark(IList<Bill_order> billOrders);
        void Stop();
        Sys_shop GetSysShop(int shopId);
        Image GetSysImg(int sysId);
    }

    public interface IBatchEditPrintInfoPresenter : IPresenterBase
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void OnUpdateBill(IList<Bill_order> billOrders);
    }

    public interface IChooseSalerPresenter : IPresenterBase
    {
        Bill_deliveryAddress GetDefaultAddress();
        IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave);
    }

    public interface IBillOrderSortSettingPresenter : IPresenterBase
    {
        DialogResult Start();
        Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType);
        void SaveColumns(string columns, string sortType);
    }

    public interface IBatchSendItemPresenter : IPresenterBase
    {
        string SendItem(IList<Bill_order> orders);
    }

    public interface IOrdersPrintPresenter : IPresenterBase
    {
        void Start(IList<Bill_order> billOrderList);
        IList<string> GetPrinter();
        Bill_printSet GetPrintSet();
        void SavePrinterAndTmp(Bill_printSet billPrintSet);
        Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        bool CheckIsExit();
        void XPWaybillPrint(IList<Bill_order> billOrderList, bool isView, bool isUnite, int sysId);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }

    public interface IShipTmpAndLogisticNoPresenter : IPresenterBase
    {
    }
}
