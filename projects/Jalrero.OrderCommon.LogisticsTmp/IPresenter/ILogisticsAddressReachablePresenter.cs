/*
 * Presenter contract with one check over a list of orders and a ship template.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
namespace Jalrero.OrderCommon.LogisticsTmp.IPresenter
{
    public interface ILogisticsAddressReachablePresenter  : IPresenterBase
    {
        /// <summary>
        /// Returns an untyped object array, so callers must know its element layout from the
        /// implementation.
        /// </summary>
        object[] SmartCheckProvinceWithBill(System.Collections.Generic.IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> _billOrderList,
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template);
    }
}
