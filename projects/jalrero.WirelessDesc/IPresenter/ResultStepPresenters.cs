// jalrero.WirelessDesc.IPresenter: the interfaces of the result step's presenters (CreateResultPresenter, ReCreateDescPresenter, UploadItemBarPresenter, UploadResultPresenter, ExportMobileDescPrensenter), written from their implementations and callers.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.WirelessDesc.IPresenter
{
    /// <summary>上传完成</summary>
    public delegate void UploadItemFinished();

    public interface IReCreateDescPresenter
    {
        void Start(ICreateResultPresenter presenter, IList<string> listOnlineKeys);
        void Stop();
    }

    public interface IUploadItemBarPresenter
    {
        event UploadItemFinished UploadItemFinished;
        void IncrementUpdate(List<string> onlinekeyList);
        void Stop();
    }

    public interface IUploadResultPresenter
    {
        void ShowView(IList<Sp_uploadTaskDetail> uploadTaskDetails);
        void Start();
        void OnQueryUploadResult(int shopId, int uploadState, string itemName, int taskId);
        void DeleteItem(IList<int> selectItemIds);
        void ShowExportCSV();
        void OnPictureMove(IList<int> itemIds);
        void GoHomePage();
        void OnViewItem(int itemId);
        Sp_item GetSpItemById(int itemid);
        void IncrementUpdate(List<string> onlinekeyList);
    }

    public interface IExportMobileDescPrensenter
    {
        void Start(List<int> itemIdList, int sysId, string outputFilePath);
    }
}
