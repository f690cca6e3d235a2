/*
 * Base class for presenters that keeps a list of registered services and copies the presenter's
 * ToolCode onto each of them whenever ToolCode is set.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ComModule.UploadItemStep.Prensenter
{
    /// <summary>
    /// 控制器基类。
    /// </summary>
    public class CommonBasePresenter
    {
        private string _toolCode = null;
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        /// <summary>
        /// 注册服务。
        /// </summary>
        /// <param name="service"></param>
        protected void RegisterService(ICommonServiceBase service)
        {
            // Services must be registered before ToolCode is assigned; one registered afterwards
            // keeps whatever code it had until the next assignment.
            _serviceList.Add(service);
        }

        /// <summary>
        /// 工具编码，设置时同步到所有已注册的服务。
        /// </summary>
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
