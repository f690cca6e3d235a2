/*
 * Lets derived presenters register common services, which are appended to a private list in call
 * order, duplicates included.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Presenter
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
