/*
 * Keeps a list of services that subclasses add through RegisterService. A service added twice
 * appears twice, and nothing is ever removed.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
namespace jalrero.DDDDOrderPrint.Presenter
{
    public class CommonBasePresenter
    {

        #region 成员

        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        #endregion
    }
}
