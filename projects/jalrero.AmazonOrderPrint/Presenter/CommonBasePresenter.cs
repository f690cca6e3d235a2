/*
 * Keeps a private list of common services that derived presenters fill by calling RegisterService;
 * the list starts empty and accepts the same service more than once.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class CommonBasePresenter
    {
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }
    }
}
