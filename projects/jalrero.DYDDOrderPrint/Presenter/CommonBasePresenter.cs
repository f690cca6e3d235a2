/*
 * Base class that lets derived presenters register their services in a private list, which lasts
 * as long as the presenter.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.IPresenter;

namespace jalrero.DYDDOrderPrint.Presenter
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
