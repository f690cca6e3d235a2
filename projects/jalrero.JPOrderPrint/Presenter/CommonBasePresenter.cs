/*
 * Holds services that derived presenters register.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.JPOrderPrint.Presenter
{
    public class CommonBasePresenter
    {
        /// <summary>
        /// Private and only appended to through RegisterService; nothing here reads it back.
        /// </summary>
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }
    }
}
