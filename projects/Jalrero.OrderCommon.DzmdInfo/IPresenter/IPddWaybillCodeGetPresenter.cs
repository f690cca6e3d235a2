/*
 * Declares the presenter calls used by the printing view: opening the platform's account dialog,
 * running a print pass on a thread argument with or without split settings, and looking up a
 * template URL for a company code and page type.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.PDFClass;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    /// <summary>
    /// 获取拼托托物流单
    /// </summary>
    public partial interface IPddWaybillCodeGetPresenter : IPresenterBase
    {
        /// <summary>
        /// 调起拼多多添加应用/授权界面
        /// </summary>
        void showNotPddSetView();

        /// <summary>
        /// 多线程打印
        /// </summary>
        void NotPddWaybillPrint(object item);


        void NotPddWaybillPrint(object item, bool isSplit, System.Collections.Generic.Dictionary<string, bool> isPrintDic);

        /// <summary>
        /// 获取模板地址
        /// </summary>
        string NotPddWaybillTemplateUrlGet(string cpCode, string pageType);
    }
}
