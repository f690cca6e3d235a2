/*
 * Declares a watermark presenter that exposes its view as a UserControl. Start takes item ids, row
 * indexes and batch edit types. The text and picture watermark calls take a List<int> plus
 * transparency, a MarkLocation, an isAddWaterToo flag and a CompressSize, with font and color for
 * text. RevertPic and RefreshViewByWaterMarkByRowIndex take a bare List<int>.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.View;
using Renrafen.Tool.ComModule.Commom;
using System.Windows.Forms;
using System.Drawing;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public interface IPictureWaterMarkPresenter : ICommonPresenterBase
    {
        UserControl PictureWaterMarkView { get; }

        void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList);

        void AddTextWaterMark(List<int> list, string waterText, Font textFont, Color textColor, float transparence,
            MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize);
        void AddPicWaterMark(List<int> list, Image waterImg, float transparence, MarkLocation markLocation,
            bool isAddWaterToo, CompressSize compressSize);
        void RevertPic(List<int> list);

        void RefreshViewByWaterMarkByRowIndex(List<int> list);
    }
}
