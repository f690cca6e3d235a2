/*
 * Declares an internal service that runs picture work over item id lists. The work covers
 * downloading content pictures, text or picture watermarks, revert, protect, and a Sina Weibo
 * conversion that takes credentials; VerifyUserNameAndPassword takes the same credential pair.
 * Progress is reported through DownloadProgressChanged as a value and a message, and completion
 * through DownloadFinished with the id list. IsFinished is a settable flag, and Stop is offered
 * alongside the Start methods.
 */
using System.Collections.Generic;
using Renrafen.DataUtil.ManageData;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;
using System.Drawing;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;

namespace Renrafen.Tool.ComModule.ShowItemList.IService
{

    internal interface IHandlePictureService : ICommonServiceBase
    {
        bool IsFinished { get; set; }
        void StartDownloadContentPic(List<int> itemIds);
        void StartAddTextWaterMark(List<int> itemIdlist,
            string waterText, Font textFont, Color textColor, float transparence, MarkLocation markLocation
            , bool isAddWaterToo, CompressSize compressSize);
        void StartAddPicWaterMark(List<int> itemIdlist, Image waterImg, float transparence, MarkLocation markLocation,
            bool isAddWaterToo, CompressSize compressSize);

        void StartRevertPic(List<int> itemIdlist);

        void StartProtectPic(List<int> itemIdlist);

        event HandleProgressChanged DownloadProgressChanged;
        event DownloadFinished DownloadFinished;
        void Stop();

        bool VerifyUserNameAndPassword(string weiboUsername, string weiboPassword);
        void StartConvertSinaBlogPicture(List<int> _itemIdList, string weiboUsername, string weiboPassword);
    }
}
