/*
 * Holds a tool code and passes each new value to every service already registered through
 * RegisterService, so the presenter and its services share one code.
 */
namespace Renrafen.Tool.ComModule.RefreshItemList.Presenter
{
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    public class CommonBasePresenter
    {
        private string _toolCode = null;
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        protected void RegisterService(ICommonServiceBase service)
        {
            this._serviceList.Add(service);
        }

        /// <summary>
        /// Setting the code only reaches services registered so far. A service registered later
        /// keeps the code it was given.
        /// </summary>
        public string ToolCode
        {
            set
            {
                this._toolCode = value;
                foreach (ICommonServiceBase base2 in this._serviceList)
                {
                    base2.ToolCode = value;
                }
            }
            get
            {
                return this._toolCode;
            }
        }
    }
}
