/*
 * Declares the Paipai price-rise screen contract. It has an init with a prompt, batch list
 * refresh, errors, a control-value setter, a toggle for whether the new-price input is enabled,
 * closing and three message boxes.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IPriceRisePaipaiView : ToolBox.Common.IViewBase
    {
        IPriceRisePaipaiPresenter PriceRisePaipaiPresenter { get; set; }

        void InitView(string promptMsg);
        void RrefreshList(IList<BatchItemViewEntity> list);
        void ShowError(string errorMsg);
        void SetControlsValue();
        void SetControlsEnable(bool isNewPriceEnable);
        void CloseView();
        DialogResult ShowBesureMsgBox(string msg);

        void ShowMsgBox(string msg);

        DialogResult ShowChooseMsgBox(string msg);
    }
}
