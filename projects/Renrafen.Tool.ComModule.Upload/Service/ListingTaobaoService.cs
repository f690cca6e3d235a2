/*
 * Relists one item on Taobao. The item named by an upload-task row is loaded, and the quantity to
 * list is taken either from the item or from the sum of its variant stock. The listing request
 * goes through the listing DAO, and the TaobaoService base maps the response or any exception to
 * an UploadMessage.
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
    using System.Collections.Generic;
    using System.Linq;
    using Top.Api.Request;
    using Top.Api.Response;

    internal class ListingTaobaoService : TaobaoService, IUploadBaseService, ICommonServiceBase, IServiceBase
    {
        public IListingTaobaoDao _taobaoListingDao;
        public ISpItemDao _spItemDao;
        public ISpSellPropertyDao _spSellPropertyDao;

        public ListingTaobaoService(IListingTaobaoDao taobaoListingDao, ISpItemDao spItemDao, ISpSellPropertyDao spSellPropertyDao)
        {
            this._taobaoListingDao = taobaoListingDao;
            this._spSellPropertyDao = spSellPropertyDao;
            this._spItemDao = spItemDao;
            // Both the item DAO and the variant DAO are handed to the base class, while the
            // delisting service hands over only its item DAO.
            base.RegisterDao(this._spItemDao);
            base.RegisterDao(this._spSellPropertyDao);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Same guard as the other upload services: a null task, or an item id of zero or
            // below, returns a failure message at once.
            if ((uploadTaskDetail == null) || (uploadTaskDetail.Itemid <= 0))
            {
                return new UploadMessage(false, "参数错误");
            }
            ItemUpdateListingResponse response = null;
            try
            {
                ItemUpdateListingRequest request = new ItemUpdateListingRequest();
                Sp_item item = this._spItemDao.Get(uploadTaskDetail.Itemid);
                if (item != null)
                {
                    request.NumIid = new long?(DataConvert.ToLong(item.Onlinekey));
                    IList<Sp_sellProperty> sellProperties = this._spSellPropertyDao.GetListByItemId(item.Id);
                    // A null or empty variant list means the item has no variants, so the item's
                    // own Nums is sent; for example, an item with Nums 5 and no variants sends Num
                    // 5.
                    if ((sellProperties == null) || (sellProperties.Count == 0))
                    {
                        request.Num = new long?((long) item.Nums);
                    }
                    else
                    {
                        // With variants, the quantity sent is the sum of their stock. For example,
                        // three variants holding 10 stock each send Num 30.
                        request.Num = new long?((long) sellProperties.Sum(sellProperty => sellProperty.Nums));
                    }
                }
                // This call runs whether or not the item was found; for a missing item, the
                // request goes out with neither NumIid nor Num set.
                response = this._taobaoListingDao.Listing(request, uploadTaskDetail.Shopid);
            }
            catch (Exception exception)
            {
                return base.GetUploadMessage(exception);
            }
            return base.GetUploadMessage(response);
        }
    }
}
