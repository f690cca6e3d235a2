// ShipTmpAndLogisticNoPresenter: the express-template presenter of the ship dialog (the template chosen in 批量修改 and the shown couriers);
// no part of this tool holds it, as the Douyin factory tool's (written after the Kuaishou tool's copy, part 222) with the members this tool's callers use
// (批量设置快递 keeps its start number and choices with it).
using System.Collections.Generic;
using System.Data;
using jalrero.DDDDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDDDOrderPrint.Presenter
{
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter
    {
        private IShipTemplateService _shipTemplateService;

        public ShipTmpAndLogisticNoPresenter(IShipTemplateService shipTemplateService)
        {
            this._shipTemplateService = shipTemplateService;
        }

        /// <summary>
        /// 当前发货模板
        /// </summary>
        public Sys_shipTemplate ShipTemplate { get; set; }

        /// <summary>
        /// 显示有快递公司指定物流单
        /// </summary>
        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }

        /// <summary>
        /// 订单取得的电子面单号存入订单
        /// </summary>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNo(listOrder);
        }

        /// <summary>
        /// 取消电子面单后清空订单的运单号
        /// </summary>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }

        /// <summary>
        /// 记下起始运单号与递增数
        /// </summary>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _shipTemplateService.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
