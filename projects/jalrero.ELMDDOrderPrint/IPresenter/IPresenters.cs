// The presenter interfaces of this tool (no part holds them), written from what its views call on them (part 242: the download, condition,
// ship, sub-order ship and short title views; the written start, order list, sender addresses and export) and what their presenters call on each other.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
    }

    public interface IOrderListPresenter
    {
        void Start(ToolViewBase toolView);
        IList<BeanWithImg> GetShop();
        bool CreateNewShop();
        IList<Bill_order> GetOrderList(int shopId, int orderState, string keyWord);
        IList<Bill_orderProduct> GetOrderProduct(string orderCode);
        void DownloadOrders(int shopId);
        void SendItem(IList<int> orderIds);
        void SendSubItem(IList<int> orderIds);
        string CheckExpress(IList<int> orderIds, bool shipped);
        void ManageShortTitle();
        void ManageDelivery();
        void PrintGoods(IList<int> orderIds);
        void ExportOrders(IList<int> orderIds);
        void SetExportColumns();
        DataTable GetShowShipCompnay();
        int SetWaybill(IList<int> orderIds, int companyId, string companyName, string waybillNo);
        void AbandonOrder(IList<int> orderIds);
        void RecoveryOrder(IList<int> orderIds);
    }

    public interface IDownloadOfOrderDetailPresenter
    {
        int Start(string orderCodes, int shopId, bool autoCloseWindow);
        bool Check();
        OrderConditionEntity GetConditionValue(int shopId);
        void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        void Stop();
        void CreateNewShop();
    }

    public interface IOrderConditionPrensernter
    {
        bool Check();
        OrderConditionEntity GetConditionValue(int sysId);
        UserControl DisplayView { get; }
    }

    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        void SendItem(IList<Bill_order> listOrder);
        void StopSend();
        DataTable GetShowShipCompnay();
        Sys_shop GetShopById(int shopId);
        Image GetSysImage(int sysId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void StartImportView(IList<Bill_order> listOrder);
    }

    public interface IBatchProductSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_orderProduct> orderProduct);
        void SendItem(IList<Bill_orderProduct> listOrderProduct);
        DataTable GetShowShipCompnay();
        Sys_shop GetShopById(int shopId);
        Image GetSysImage(int sysId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        IList<Bill_orderProduct> GetOrderProduct(string orderCode);
        string GetSpilitLogisticsNo(string orderCode);
        IList<Bill_order> GetOrderList(string orderCode);
    }

    public interface IShipTmpAndLogisticNoPresenter
    {
        Sys_shipTemplate ShipTemplate { get; set; }
        DataTable GetShowShipCompnay();
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }

    /// <summary>
    /// 打印设置（批量发货界面持有，不调用它的成员）
    /// </summary>
    public interface IPrintSetPresenter
    {
    }

    public interface IManageShortTitlePresenter
    {
        void Start();
        int GetItemListCount(string type, string text, int shopId);
        IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize);
        void UpdateItemShort(int shopId);
        void Update(Bill_itemShortName itemShortName, string type);
        Bill_itemShortName GetItemShortForItemShortName(string productId);
        Bill_itemShortName GetItemShortForitemMainShortName(string productId);
    }

    public interface IManageDeleveryPresenter
    {
        void Start();
        IList<Bill_deliveryAddress> GetAddresses();
        IList<BeanWithImg> GetSysShop();
        void Save(Bill_deliveryAddress address);
        void Delete(int id);
        void SetDefult(int id);
    }

    public interface IExportOrderPresenter
    {
        void Start(IList<int> orderIds);
        void Start(IList<Bill_order> listOrder);
        void SetExportColumns();
    }
}
