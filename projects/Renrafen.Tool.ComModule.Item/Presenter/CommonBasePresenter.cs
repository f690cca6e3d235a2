/*
 * Keeps a tool code in step with registered services: setting ToolCode stores it and pushes it to
 * every service already in the list.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    public class CommonBasePresenter
    {
        /// <summary>
        /// Services added after ToolCode is set don't receive the current value, so register before
        /// assigning it.
        /// </summary>
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        /// <summary>
        /// 获取或设置 拍拍上传工具 工具类型
        /// </summary>
        public String ToolCode
        {
            get { return _toolCode; }
            set {
                _toolCode = value;
                foreach (var item in _serviceList)
                {
                    item.ToolCode = value;
                }
            }
        }
        private String _toolCode = null;

        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
    }
}
