/*
 * Declares the JingDong description screen contract. It has an init with a prompt, list refresh,
 * panel switching by a radio-button value string, head and foot text setters, error display and
 * three message boxes. The edit-for-add and preview views hold the same presenter type.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IDescJingDongView : ToolBox.Common.IViewBase
    {
        IDescJingDongPresenter DescJingDongPresenter { get; set; }

        void InitView(string promptMsg);
        void RrefreshList(IList<DescriptionViewEntity> list);
        void ShowPanelControl(string rbValue);
        void SetHeadText(string text);
        void SetFootText(string text);
        void ShowError(string errorMsg);
        void CloseView();
        DialogResult ShowBesureMsgBox(string msg);

        void ShowMsgBox(string msg);

        DialogResult ShowChooseMsgBox(string msg);
    }
}
