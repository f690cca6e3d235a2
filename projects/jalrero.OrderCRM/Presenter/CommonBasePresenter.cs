/*
 * Keeps a per-instance list of services that derived presenters add to through RegisterService,
 * which appends each one as given.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.OrderCRM.Presenter
{
    public class CommonBasePresenter
    {
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
        /// <summary>
        /// 注册服务
        /// </summary>
        /// <param name="service"></param>
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }
    }
}
