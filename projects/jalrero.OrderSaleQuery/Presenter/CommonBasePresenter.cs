/*
 * Base presenter that keeps a list of services that subclasses add through RegisterService; the
 * list is only ever appended to.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class CommonBasePresenter
    {
        

        IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }
    }
}
