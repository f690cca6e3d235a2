/*
 * Syncs one stored item's name to Paipai for an upload task. Upload checks the task, reads the
 * item through the sp item dao, and builds an edit request from the item's name and online key. It
 * sends that request through the name-update dao for the task's shop, then turns the response, or
 * any exception, into an UploadMessage through the inherited GetUploadMessage overloads.
 */
using System;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 拍拍同步商品名称
    /// </summary>
    class UpdateNamePaipaiService : PaipaiService, IUploadBaseService
    {
        #region 成员变量

        public IUpdateNamePaipaiDao _paipaiUpdateNameDao;
        public ISpItemDao _spItemDao;
        #endregion

        #region 构造

        public UpdateNamePaipaiService(IUpdateNamePaipaiDao paipaiUpdateNameDao, ISpItemDao spItemDao)
        {
            _paipaiUpdateNameDao = paipaiUpdateNameDao;
            _spItemDao = spItemDao;
            RegisterDao(_spItemDao);
        }

        #endregion

        /// <summary>
        /// 执行商品名称修改
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        /// <returns></returns>
        public DbEntity.UploadMessage Upload(DbEntity.Sp_uploadTaskDetail uploadTaskDetail)
        {
            // A null task, or an item id of zero or less, returns a failed message before any dao
            // is called.
            if (uploadTaskDetail == null || uploadTaskDetail.Itemid <= 0)
            {
                return new DbEntity.UploadMessage(false, "参数错误");
            }

            UploadEditItemResponse editItemResponse = null;
            try
            {
                //上传商品名称
                var item = _spItemDao.Get(uploadTaskDetail.Itemid);
                EditItemInfoDTO editItemParam = new EditItemInfoDTO();
                if (item != null)
                {
                    // Name and code are set only when the item exists and both are non-empty.
                    // Otherwise the request is still built and sent with an empty edit object.
                    if (!string.IsNullOrEmpty(item.Name)
                        && !string.IsNullOrEmpty(item.Onlinekey))
                    {
                        editItemParam.ItemName = item.Name;
                        editItemParam.ItemCode = item.Onlinekey;
                    }
                }

                UploadEditItemRequest reqEditItemRequest = new UploadEditItemRequest(editItemParam);
                editItemResponse = _paipaiUpdateNameDao.UpdateItemName(reqEditItemRequest, uploadTaskDetail.Shopid);
            }
            catch (Exception ex)
            {
                // An exception from reading the item or sending the request becomes the returned
                // message rather than propagating.
                return this.GetUploadMessage(ex);
            }
            return GetUploadMessage(editItemResponse);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }
    }
}
