/*
 * Host view that takes a description UserControl through LoadView and shows itself; it also holds
 * its presenter.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IPresenter;

namespace Renrafen.Tool.ComModule.Item.IView
{
    public interface IEditDescView : IViewBase
    {
        IEditDescPresenter EditDescPresenter { get; set; }
        void LoadView(UserControl descView);
        void ShowView();
    }        
}
