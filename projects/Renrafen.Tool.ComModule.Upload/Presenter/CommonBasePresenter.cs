/*
 * Stores a tool code and copies it to every registered service each time it is set. Registration
 * only adds to the list, so a service registered after ToolCode was assigned keeps its old value
 * until ToolCode is set again.
 */
using System.Collections.Generic;

using Renrafen.CommonUtil.ImageHelper;
using Renrafen.CommonUtil.ImageHelper.Entity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    public class CommonBasePresenter
    {
        private string _toolCode;
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        public virtual string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;
                // Each assignment pushes the same value to all registered services, so the
                // presenter and its services share one tool code.
                foreach (ICommonServiceBase item in _serviceList)
                {
                    item.ToolCode = value;
                }
            }
        }
    }
}
