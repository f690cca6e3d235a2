// jalrero.WirelessDesc.IService: the interface of the mobile-description upload (UploadItemBarService), written from its implementation and UploadItemBarPresenter.
using System.Collections.Generic;
using jalrero.WirelessDesc.IPresenter;

namespace jalrero.WirelessDesc.IService
{
    /// <summary>上传进度改变</summary>
    public delegate void UploadItemProgressChanged(int curValue, string progressInfo);

    public interface IUploadItemBarService
    {
        event UploadItemProgressChanged UploadItemProgressChanged;
        event UploadItemFinished UploadItemFinished;
        void IncrementUpdate(List<string> onlinekeyList);
        void StopUpload();
    }
}
