// The upload services that ServiceRegister names and no part holds (Taobao title update, Taobao and JD item delete), written from their registrations, their daos and the module's twin services (UpdateNamePaipaiService, DelistingTaobaoService).
using System;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Ware;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 淘宝商品改标题
    /// </summary>
    class UpdateNameTaobaoService : TaobaoService, IUploadBaseService
    {
        private readonly IUpdateNameTaobaoDao _updateNameTaobaoDao;
        private readonly ISpItemDao _spItemDao;

        public UpdateNameTaobaoService(IUpdateNameTaobaoDao updateNameTaobaoDao, ISpItemDao spItemDao)
        {
            _updateNameTaobaoDao = updateNameTaobaoDao;
            _spItemDao = spItemDao;
            RegisterDao(_spItemDao);
        }

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            if (uploadTaskDetail == null || uploadTaskDetail.Itemid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }
            ItemUpdateResponse response = null;
            try
            {
                Sp_item item = _spItemDao.Get(uploadTaskDetail.Itemid);
                if (item != null)
                {
                    ItemUpdateRequest request = new ItemUpdateRequest();
                    request.NumIid = DataConvert.ToLong(item.Onlinekey);
                    request.Title = item.Name;
                    response = _updateNameTaobaoDao.UpdateItemName(request, uploadTaskDetail.Shopid);
                }
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
            return GetUploadMessage(response);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }
    }

    /// <summary>
    /// 删除淘宝商品（上传失败后回滚时也用它）
    /// </summary>
    class DeleteItemTaobaoService : TaobaoService, IUploadBaseService
    {
        private readonly IDeleteItemTaobaoDao _deleteItemTaobaoDao;

        public DeleteItemTaobaoService(IDeleteItemTaobaoDao deleteItemTaobaoDao)
        {
            _deleteItemTaobaoDao = deleteItemTaobaoDao;
        }

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            if (uploadTaskDetail == null || string.IsNullOrEmpty(uploadTaskDetail.OnlineKey))
            {
                return new UploadMessage(false, "参数错误");
            }
            ItemDeleteResponse response = null;
            try
            {
                ItemDeleteRequest request = new ItemDeleteRequest();
                request.NumIid = DataConvert.ToLong(uploadTaskDetail.OnlineKey);
                response = _deleteItemTaobaoDao.DeleteItem(request, uploadTaskDetail.Shopid);
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
            return GetUploadMessage(response);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }
    }

    /// <summary>
    /// 删除京东商品（上传失败后回滚时用它）
    /// </summary>
    class DeleteItemJingdongService : JingdongService, IUploadBaseService
    {
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            if (uploadTaskDetail == null || string.IsNullOrEmpty(uploadTaskDetail.OnlineKey))
            {
                return new UploadMessage(false, "参数错误");
            }
            WareDeleteResponse response = null;
            try
            {
                WareDeleteRequest request = new WareDeleteRequest();
                request.WareId = uploadTaskDetail.OnlineKey;
                request.TradeNo = Guid.NewGuid().ToString("N");
                response = Renrafen.ToolBox.Tool.ToolServer.JD.Item.WareDelete(request, uploadTaskDetail.Shopid);
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
            return GetUploadMessage(response);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }
    }
}
