/*
 * Base for presenters that keeps a list of registered services and copies its tool code into each
 * of them whenever the tool code is set.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.BatchEdit.Presenter
{
    public class CommonBasePresenter
    {
        //工具代码
        private string _toolCode;

        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                // A service registered after ToolCode has been assigned does not receive the value
                // until the property is set again.
                _toolCode = value;
                foreach (ICommonServiceBase serviceBase in _serviceList)
                {
                    serviceBase.ToolCode = value;
                }
            }
        }
    }
}
