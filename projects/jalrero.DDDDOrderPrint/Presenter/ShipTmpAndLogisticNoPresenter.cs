// ShipTmpAndLogisticNoPresenter: the express-template presenter of the ship dialog (the template chosen in 批量修改 and the shown couriers);
// no part of this tool holds it, as the Douyin factory tool's (written after the Kuaishou tool's copy, part 222) with the members this tool's callers use.
using System.Collections.Generic;
using System.Data;
using jalrero.DDDDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;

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
    }
}
