/*
 * Declares the Taobao new-or-old screen contract. It has an init with a prompt and a
 * Sys_sysEnumItem option list, batch list refresh, a combo-box value setter, closing and a
 * DialogResult confirmation.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface INewOrOldTaobaoView : ToolBox.Common.IViewBase
    {
        INewOrOldTaobaoPresenter NewOrOldTaobaoPresenter { get; set; }

        void InitView(string promptMsg,IList<Sys_sysEnumItem> list);
        void RrefreshList(IList<BatchItemViewEntity> list);
        void SetComboxValue();
        void CloseView();
        DialogResult ShowBesureMsgBox(string msg);
    }
}
