/*
 * Declares a dialog that shares the Paipai description presenter type and is initialized with a
 * text and a key.
 */
using Renrafen.Tool.ComModule.Batch.IPresenter;
namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IDescription_EditForAddPaipaiView : ToolBox.Common.IViewBase
    {
        IDescriptionPaipaiPresenter DescriptionPaipaiPresenter { get; set; }

        void InitView(string text,string key);
        void CloseView();

    }
}
