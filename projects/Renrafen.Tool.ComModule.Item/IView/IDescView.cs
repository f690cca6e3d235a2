/*
 * View contract for a description editor. It holds its presenter, exposes BodyHtml as a string,
 * removes unused pictures and shows messages.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IPresenter;

namespace Renrafen.Tool.ComModule.Item.IView
{
    public interface IDescView : IViewBase
    {
        IDescPresenter DescPresenter { get; set; }
        string BodyHtml { get; set; }
        void RemoveUselessPictures();
        void ShowMessage(string msg);
        void VisibleLocalPhoto();
    }
}
