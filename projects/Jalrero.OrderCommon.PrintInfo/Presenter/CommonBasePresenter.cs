/*
 * A base presenter that keeps the services passed to RegisterService in a list, in order,
 * duplicates included.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.PrintInfo.Presenter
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
