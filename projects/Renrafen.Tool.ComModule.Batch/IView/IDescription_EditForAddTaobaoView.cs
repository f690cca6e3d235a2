/*
 * Declares a dialog that shares the Taobao description presenter type and is initialized with a
 * text and a key.
 */
using Renrafen.Tool.ComModule.Batch.IPresenter;
namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IDescription_EditForAddTaobaoView : ToolBox.Common.IViewBase
    {
        IDescriptionTaobaoPresenter DescriptionTaobaoPresenter { get; set; }

        void InitView(string text,string key);
        void CloseView();

    }
}
