/*
 * Takes one upload-task row, loads the item it points at, and asks Taobao to delist that item
 * through the delisting DAO. Either the response or any thrown exception is turned into an
 * UploadMessage by the TaobaoService base.
 */
namespace Renrafen.Tool.ComModule.Upload.Service
{
    using Renrafen.ApiClient.Core;
    using Renrafen.ToolBox.Common;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.Upload.IDao;
    using Renrafen.Tool.ComModule.Upload.IService;
    using System;
    using Top.Api.Request;
    using Top.Api.Response;

    internal class DelistingTaobaoService : TaobaoService, IUploadBaseService, ICommonServiceBase, IServiceBase
    {
        public IDelistingTaobaoDao _taobaoDelistingDao;
        public ISpItemDao _spItemDao;

        public DelistingTaobaoService(IDelistingTaobaoDao taobaoDelistingDao, ISpItemDao spItemDao)
        {
            this._taobaoDelistingDao = taobaoDelistingDao;
            this._spItemDao = spItemDao;
            // Only the item DAO is handed to the base class; the delisting DAO is used directly.
            base.RegisterDao(this._spItemDao);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // A null task, or an item id of zero or below, fails at once with a failure message
            // and never reaches the database.
            if ((uploadTaskDetail == null) || (uploadTaskDetail.Itemid <= 0))
            {
                return new UploadMessage(false, "参数错误");
            }
            ItemUpdateDelistingResponse response = null;
            try
            {
                ItemUpdateDelistingRequest request = new ItemUpdateDelistingRequest();
                Sp_item item = this._spItemDao.Get(uploadTaskDetail.Itemid);
                // When the item is not found, no call is made and response stays null, and that
                // null is what reaches GetUploadMessage.
                if (item != null)
                {
                    // The stored Onlinekey becomes Taobao's numeric item id through
                    // DataConvert.ToLong.
                    request.NumIid = new long?(DataConvert.ToLong(item.Onlinekey));
                    response = this._taobaoDelistingDao.Delisting(request, uploadTaskDetail.Shopid);
                }
            }
            catch (Exception exception)
            {
                return base.GetUploadMessage(exception);
            }
            return base.GetUploadMessage(response);
        }
    }
}
