using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.ToolBox.Component.Message;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// Exposes BodyHtml and Html as two separate settable strings. InitIxvonexContent takes content
    /// from outside.
    /// </summary>
    public interface IIxvonexDescView : IViewBase
    {
        IIxvonexDescPresenter IxvonexDescPresenter { get; set; }

        string BodyHtml { get; set; }
        void InitIxvonexContent(string content);
        string Html { get; set; }
        void FillDetails();
    }
}
