/*
 * Declares the presenter for picture work on item descriptions. Its Start takes an OpreationEnum
 * together with item ids, row indexes, batch edit types and a HandlePictureView. It exposes three
 * views, pairs several Start methods with matching Show methods for progress bars, and takes
 * progress updates as a value and a message through ChangeProgress. DownloadFinished, declared
 * here, carries the list of int item ids and is also the event type on IHandlePictureService, so
 * one handler shape fits both.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.ToolBox.Common;
using System.Drawing;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public delegate void DownloadFinished(List<int> itemIdList);

    public interface IDescPictureHandlePresenter : ICommonPresenterBase
    {
        void Start(List<int> itemIdList,List<int> rowIndexList, IList<int> batchEditTypeList,
            HandlePictureView handlePictureView, OpreationEnum opreationEnum);

        AddPictureWaterMarkView WaterMarkView { get; }
        DescPictureHandleProgressBarView ProgressBarView { get; }
        OperationDescptionView OperationDescptionView { get; }

        void ShowDownloadDescPicProgressBar();
        void StartAntiTheftPicture();
        void StartAddTextWaterMark(string waterText, Font textFont, Color textColor, float transparence,
            MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize);
        void StartAddPicWaterMark(Image waterImg, float transparence, MarkLocation markLocation, bool isAddWaterToo, 
            CompressSize compressSize);
        void StartRevertPic();
        void Stop(bool shouldCloseForm);

        event DownloadFinished DownloadFinished;
        /// <summary>
        /// Returns a bool for the two credential strings; StartConvertSinaBlogPicture takes the
        /// same pair.
        /// </summary>
        bool VerifyUserNameAndPassword(string weiboUsername, string weiboPassword);
        void StartConvertSinaBlogPicture(string weiboUsername, string weiboPassword);
        void StartDownloadDescPic();
        void ChangeProgress(int curValue, string progressInfo);
        void ShowRevertPicProgressBar();

        void ShowAntiTheftPictureProgressBar();

        void ShowConvertSinaBlogPictureProgressBae();

        void DisposeAllViewControl();

        void StartNew();
        void RegisterSinaWeibo();
    }
}
