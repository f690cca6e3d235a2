/*
 * Presenter base that keeps a list of registered services and copies each ToolCode assignment onto
 * every one of them. A service registered after ToolCode was set keeps its old code until ToolCode
 * is assigned again.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Download.Presenter
{
    public class CommonBasePresenter
    {
        private string _toolCode = null;

        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        /// <summary>
        /// Register services before setting ToolCode so they receive it.
        /// </summary>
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
                _toolCode = value;
                foreach (ICommonServiceBase service in _serviceList)
                {
                    service.ToolCode = value;
                }
            }
        }
    }
}
