/*
 * Base class for presenters that keeps a list of registered services and copies the ToolCode value
 * into each of them whenever the property is set.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.Presenter
{
    public class CommonBasePresenter
    {
        IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        private string _toolCode;

        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        #region ICommonPresenterBase 成员

        public string ToolCode
        {
            get
            {
                return _toolCode;
            }
            set
            {
                _toolCode = value;
                // Only services registered before this assignment receive the value, because
                // RegisterService does not copy the current ToolCode into a service added later.
                foreach (ICommonServiceBase service in _serviceList)
                {
                    service.ToolCode = value;
                }

            }
        }
        #endregion
    }
}
