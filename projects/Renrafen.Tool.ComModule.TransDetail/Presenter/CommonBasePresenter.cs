/*
 * Keeps the services that subclasses register and copies each ToolCode assignment onto every one
 * of them, so the presenter and its services share one tool code.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    public class CommonBasePresenter
    {
         private string _toolCode=null;
         private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        /// <summary>
        /// A service registered after ToolCode was set does not receive the earlier value until
        /// ToolCode is assigned again.
        /// </summary>
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;
                foreach (ICommonServiceBase service in _serviceList)
                {
                    service.ToolCode = value;
                }
            }
        }
    }
}
