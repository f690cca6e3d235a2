/*
 * Base presenter that lets derived presenters register common services, which each instance keeps
 * in its own private list in registration order.
 */
using jalrero.YHDOrderPrint.IPresenter;
using System.Collections.Generic;

namespace jalrero.YHDOrderPrint.Presenter
{
    public class CommonBasePresenter
    {
        /// <summary>
        /// 服务注册
        /// </summary>
        /// <param name="service"></param>
        protected void RegisterService(Renrafen.ToolBox.Common.ICommonServiceBase service)
        {
            // There is no duplicate or null check, so a service registered twice is stored twice.
            _serviceList.Add(service);
        }

        /// <summary>
        /// 服务列表
        /// </summary>
        private IList<Renrafen.ToolBox.Common.ICommonServiceBase> _serviceList = new List<Renrafen.ToolBox.Common.ICommonServiceBase>();
    }
}
