/*
 * Collects common services that derived presenters register through RegisterService.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Presenter
{
    /// <summary>
    /// 定义公共的字段
    /// </summary>
    public class CommonBasePresenter
    {
        protected void RegisterService(ICommonServiceBase service)
        {
            // Appends without checking for duplicates; the list belongs to this instance.
            _serviceList.Add(service);
        }

        //服务列表
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
    }
}
