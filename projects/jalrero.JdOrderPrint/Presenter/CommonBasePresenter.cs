// CommonBasePresenter: the base of OrdersPrintPresenter, which no part of this tool holds; the Kuaishou tool's (part 222) in this namespace.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Presenter
{
    /// <summary>
    /// Base class that collects the services registered by subclasses.
    /// </summary>
    public class CommonBasePresenter
    {
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        /// <summary>
        /// 子类注册服务 RegisterService
        /// </summary>
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }
    }
}
