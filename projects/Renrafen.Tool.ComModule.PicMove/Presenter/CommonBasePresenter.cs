/*
 * Holds a tool code and pushes each new value to every service registered with the presenter, so
 * the presenter and its services share one code.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.PicMove.Presenter
{
    public class CommonBasePresenter
    {
        private string _toolCode = null;
        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;

                // Only services registered before the assignment receive the value; a service
                // registered later keeps its own value until ToolCode is set again.
                foreach (ICommonServiceBase service in _serviceList)
                {
                    service.ToolCode = value;
                }
            }
        }

        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }
    }
}
