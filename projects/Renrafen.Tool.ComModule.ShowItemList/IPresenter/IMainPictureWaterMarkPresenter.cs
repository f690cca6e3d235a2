/*
 * Declares a watermark presenter whose Start also receives the calling IShowItemListPresenter. Its
 * text watermark, picture watermark and revert operations each take a List<int> naming what to act
 * on. RefreshViewByWaterMarkByRowIndex takes row indexes and has the same signature as the method
 * of that name on IShowItemListPresenter. Apart from that extra Start argument, its members match
 * IPictureWaterMarkPresenter.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.Tool.ComModule.Commom;
using System.Windows.Forms;
using System.Drawing;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public interface IMainPictureWaterMarkPresenter : ICommonPresenterBase
    {
        UserControl PictureWaterMarkView { get; }

        void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, IShowItemListPresenter showItemListPresenter);

        void AddTextWaterMark(List<int> list, string waterText, Font textFont, Color textColor, float transparence,
            MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize);
        void AddPicWaterMark(List<int> list, Image waterImg, float transparence, MarkLocation markLocation,
            bool isAddWaterToo, CompressSize compressSize);
        void RevertPic(List<int> list);

        void RefreshViewByWaterMarkByRowIndex(List<int> list);
    }
}
