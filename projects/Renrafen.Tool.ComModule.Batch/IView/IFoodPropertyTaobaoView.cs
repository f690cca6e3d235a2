/*
 * Declares the Taobao food-property screen contract. It has batch item list refresh, an init
 * taking a prompt and an isSave flag, a text-value setter, a DialogResult confirmation and
 * closing.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IFoodPropertyTaobaoView : ToolBox.Common.IViewBase
    {
        IFoodPropertyTaobaoPresenter FoodPropertyTaobaoPresenter { get; set; }

        void RrefreshList(IList<BatchItemViewEntity> list);

        void InitView(string promptMsg,bool isSave);
        void SetTextValue();
        DialogResult ShowBesureMsgBox(string msg);
        void CloseView();
    }
}
