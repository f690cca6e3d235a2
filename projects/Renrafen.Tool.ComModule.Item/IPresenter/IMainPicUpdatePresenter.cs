/*
 * Contract for a main-picture panel exposed as a UserControl. It shows and returns a
 * MainPicJingDongViewEntity, reads image bytes from a path and holds a settable link to the
 * sale-property presenter.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface IMainPicUpdatePresenter : ICommonPresenterBase
    {
        UserControl MainPicUpdateControl { get; }
        ISellPropertyJingDongPresenter SellPropertyJingDongPresenter { get; set; }
        byte[] GetImageData(string imagePaht);
        string DrawZoomIamge(string imagePaht, int width, int heigth, string newImagePath);
        void ShowView(MainPicJingDongViewEntity mainPicJingDongViewEntity);
        MainPicJingDongViewEntity GetMainPicJingDongViewEntity();
        void LoadComBoxBox();
    }
}
