/*
 * Takes items off sale on Paipai for upload-task rows. Each Upload overload loads the task's item
 * and builds an item-state DTO. The DTO holds the seller account number, parsed from the shop's
 * user name, and an item code, and is sent through the delisting DAO with the shop id. The first
 * overload chooses the code itself; the second takes it from the caller. Invalid input returns a
 * failed UploadMessage, and both exceptions and responses are turned into an UploadMessage by
 * GetUploadMessage.
 */
using System;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using Open.Paipai.Request;
using Renrafen.ToolBox.DbEntity;
using Open.Paipai.Response;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class DelistingPaipaiService : PaipaiService, IUploadBaseService
    {
        public IDelistingPaipaiDao _delistingPaipaiDao = null;
        public ISpItemDao _spItemDao = null;
        public DelistingPaipaiService(IDelistingPaipaiDao delistingPaipaiDao, ISpItemDao spItemDao)
        {
            _delistingPaipaiDao = delistingPaipaiDao;
            _spItemDao = spItemDao;

            RegisterDao(_spItemDao);
        }

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // A null task or a non-positive item id fails at once, without touching the database
            // or the remote API.
            if (uploadTaskDetail == null || uploadTaskDetail.Itemid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }
            UploadEditItemStateResponse uploadResult = null;
            try
            {
                Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Itemid);

                EditItemStateDTO state = new EditItemStateDTO();

                // If the item is missing, the DTO stays empty and the request is still sent.
                if (spItem != null)
                {
                    Sys_shop shop = ShopData.GetShopById(uploadTaskDetail.Shopid);

                    state.SellerUin = DataConvert.ToLong(shop.Username);
                    if (!string.IsNullOrEmpty(spItem.Onlinekey))
                    {
                        state.ItemCode = spItem.Onlinekey;
                    }
                    // For a 批量下架 task, the code stored on the task row overrides the item's
                    // Onlinekey.
                    if (uploadTaskDetail.Uploadtype == (int)UploadTaskForm.UploadTypeEnum.批量下架)
                    {
                        state.ItemCode = uploadTaskDetail.OnlineKey;
                    }
                }
                UploadEditItemStateRequest request = new UploadEditItemStateRequest(state);
                uploadResult = _delistingPaipaiDao.Delisting(request, uploadTaskDetail.Shopid);

            }
            catch (Exception ex)
            {
                // Any exception from loading the item, looking up the shop or making the remote
                // call becomes a failed message instead of propagating.
                return GetUploadMessage(ex);
            }

            return GetUploadMessage(uploadResult);
        }

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail,string itemCode)
        {
            if (uploadTaskDetail == null || uploadTaskDetail.Itemid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }
            UploadEditItemStateResponse uploadResult = null;
            try
            {
                Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Itemid);

                EditItemStateDTO state = new EditItemStateDTO();

                if (spItem != null)
                {
                    Sys_shop shop = ShopData.GetShopById(uploadTaskDetail.Shopid);

                    state.SellerUin = DataConvert.ToLong(shop.Username);

                    // The caller's code is used as given, with no fallback to the item's
                    // Onlinekey.
                    state.ItemCode = itemCode;
                    
                }
                UploadEditItemStateRequest request = new UploadEditItemStateRequest(state);
                uploadResult = _delistingPaipaiDao.Delisting(request, uploadTaskDetail.Shopid);

            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }

            return GetUploadMessage(uploadResult);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }
    }
}
