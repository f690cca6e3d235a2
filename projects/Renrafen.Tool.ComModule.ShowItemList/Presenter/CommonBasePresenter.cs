/*
 * Keeps a tool code and passes it on to services that subclasses register. Setting ToolCode stores
 * the value, then assigns it to each service already in the list. RegisterService only adds to the
 * list, so a service registered after ToolCode was set gets the current value only when ToolCode
 * is assigned again.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    /// <summary>
    /// 基类：主要用于注册基类和基类中的公用属性
    /// </summary>
    public class CommonBasePresenter
    {
        /// <summary>
        /// 记录工具代码
        /// 此工具代码，用于记录当前所使用的工具信息。
        /// 因为同一个功能模块可以同时以多种不同的工具方式被加载。
        /// 在提交数据到后台的时候，系统通过此属性判断，用户实际上是通过哪个工具使用了此功能模块。
        /// </summary>
        public string ToolCode
        {
            get { return _toolCode; }
            set 
            { 
                _toolCode = value;  
                // With no services registered, only the field changes.
                foreach (ICommonServiceBase service in _serviceList) 
                {
                    service.ToolCode = value;
                }
            }
        }
        /// <summary>
        /// 记录工具代码
        /// </summary>
        private string _toolCode = null;
        /// <summary>
        /// 注册service到_serviceList。
        /// </summary>
        /// <param name="service"></param>
        protected void RegisterService(ICommonServiceBase service)
        {
            // No duplicate check, so a service registered twice gets each later ToolCode
            // assignment twice.
            _serviceList.Add(service);
        }
        /// <summary>
        /// service列表
        /// </summary>
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
    }
}
