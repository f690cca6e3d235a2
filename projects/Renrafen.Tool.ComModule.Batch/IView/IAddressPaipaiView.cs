/*
 * Declares a view contract that holds its address presenter. Through it the presenter shows the
 * window with a prompt, refreshes rows, sets address text, reports errors, closes, and shows
 * either a confirm box returning a DialogResult or a plain message.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IView {
    public interface IAddressPaipaiView : IViewBase {
        IAddressPaipaiPresenter AddressPaipaiPresenter { get; set; }
        void ShowView(string promptMsg);
        void RrefreshList(IList<BatchItemViewEntity> list);
        void SetAddressText(string name);
        void ShowError(string errorMsg);
        void CloseView();
        DialogResult ShowBesureMsgBox(string msg);
        void ShowMsgBox(string msg);
    }
}
