/*
 * Declares a presenter that starts an error form and, on confirm, receives a send flag, the
 * exception and feedback text.
 */
using Renrafen.ToolBox.Common;
using System;
using System.Windows.Forms;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IExceptionPresenter : IPresenterBase
    {
        /// <summary>
        /// 启动异常窗体
        /// </summary>
        void Start();

        void OnConfirm(bool sendErrMsg, Exception ex, string userFeedBack);
    }
}
