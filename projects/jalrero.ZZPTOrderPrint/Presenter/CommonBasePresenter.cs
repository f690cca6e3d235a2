/*
 * Base for presenters that need to register services: derived classes add service instances
 * through RegisterService into a private list that they cannot read back.
 */
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.Presenter
{
    public class CommonBasePresenter
    {
        /// <summary>
        /// 服务集
        /// </summary>
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
    }
}
