/*
 * Lets derived presenters register services into a private list, appended in call order without
 * any duplicate check.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Presenter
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
