/*
 * Keeps a tool code and copies each newly assigned value to every service registered through
 * RegisterService.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemCheck.Presenter
{
    class CommonBasePresenter
    {
        private string _toolCode = null;
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        public string ToolCode
        {
            get
            {
                return _toolCode;
            }
            set
            {
                // Only services registered before this assignment receive the value; a service
                // registered later keeps its own ToolCode until the property is set again.
                _toolCode = value;
                foreach (ICommonServiceBase service in _serviceList)
                {
                    service.ToolCode = value;
                }
            }
        }
    }
}
