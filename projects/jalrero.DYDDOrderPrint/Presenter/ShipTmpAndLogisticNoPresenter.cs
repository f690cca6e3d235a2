// ShipTmpAndLogisticNoPresenter: the express-template presenter of the ship dialog (the template chosen in 批量修改 and the shown couriers);
// no part of this tool holds it, written after the Kuaishou tool's copy (part 222) with the members this tool's callers use.
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;

namespace jalrero.DYDDOrderPrint.Presenter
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
    }
}
