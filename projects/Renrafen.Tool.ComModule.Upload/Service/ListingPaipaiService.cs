/*
 * Puts items on sale on Paipai for upload-task rows, in the same way as the delisting service.
 * Upload loads the item and fills an item-state DTO with the seller account number, taken from the
 * shop's user name, and the item's Onlinekey. It then sends the DTO through the listing DAO with
 * the task's shop id. Bad input gives a failed UploadMessage, and both exceptions and the response
 * are mapped through GetUploadMessage.
 */
using System;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using Open.Paipai.Request;
using Renrafen.ToolBox.DbEntity;
using Open.Paipai.Response;
using Renrafen.Tool.ComModule.Upload.IService;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class ListingPaipaiService : PaipaiService,IUploadBaseService
    {
        public IListingPaipaiDao _paipaiListingDao = null;
        public ISpItemDao _spItemDao = null;

        public ListingPaipaiService(IListingPaipaiDao paipaiListingDao,ISpItemDao spItemDao)
        {
            _paipaiListingDao = paipaiListingDao;
            _spItemDao = spItemDao;

            RegisterDao(_spItemDao);
        }

         public  UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
         {
             // A null task or a non-positive item id fails at once, without a database or remote
             // call.
             if (uploadTaskDetail == null || uploadTaskDetail.Itemid <= 0)
             {
                 return new UploadMessage(false, "参数错误");
             }

             UploadEditItemStateResponse uploadResult = null;
             try
             {
                 Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Itemid);

                 EditItemStateDTO state = new EditItemStateDTO();

                 // A missing item leaves the DTO empty, and the request is still sent. An empty
                 // Onlinekey leaves ItemCode unset.
                 if (spItem != null)
                 {
                     Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(uploadTaskDetail.Shopid);

                     state.SellerUin = DataConvert.ToLong(shop.Username);
                     if (!string.IsNullOrEmpty(spItem.Onlinekey))
                     {
                         state.ItemCode = spItem.Onlinekey;
                     }
                 }
                 UploadEditItemStateRequest request = new UploadEditItemStateRequest(state);
                 uploadResult = _paipaiListingDao.Listing(request,uploadTaskDetail.Shopid);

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
