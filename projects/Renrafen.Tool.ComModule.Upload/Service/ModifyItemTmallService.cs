/*
 * Builds an item-update request for an already-listed item from its stored record and sends it
 * through the schema-based update path, reporting the outcome as an UploadMessage. The constructor
 * stores the injected data-access objects and registers them with the base service. Upload rejects
 * bad task input and runs the registered item check. It then loads the item and requires an online
 * key. It fills the request's fields directly or through the Set helpers of this partial class.
 * Finally it passes the request and the SKU map from SetPorperty to UpdateItemForSchema. Any
 * exception thrown along the way becomes an UploadMessage instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Renrafen.Taobao.Adapter.Ixvonex.Request;
using Top.Api.Request;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.DbEntity;

using Renrafen.CommonUtil;
using Renrafen.DbEntity;
using System.Data;
using Renrafen.Taobao.Adapter.Ixvonex.Response;
using RENRAFEN.Schema;
using RENRAFEN.Schema.Options;
using RENRAFEN.Schema.Fields;
using RENRAFEN.Schema.Rules;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity.Enum.UploadEnum;
using Renrafen.Tool.Common.Upload;
using Renrafen.Tool.Common.Extensions;
using Renrafen.Tool.Common.Tool.Common;
using Renrafen.DbEntity.Enum;
using Top.Api.Response;

using ItemPropimgData = Top.Api.Request.ItemPropimgUploadRequest.ItemPropimgDataDomain;
using PictureData = Top.Api.Request.JditemImgUploadRequest.PictureDataDomain;
using Top.Api;
using Renrafen.PathUtil;
using Renrafen.Tool.ComModule.DbEntity.Operate;

using Renrafen.DbEntity.Model.ItemModel;
namespace Renrafen.Tool.ComModule.Upload.Service
{
    //更新商品
    partial class ModifyItemTmallService : Service.TaobaoService, IUploadBaseService//基础更新类
    {
        /// <summary>
        /// Data-access objects supplied by the constructor and read by Upload and the helper
        /// methods.
        /// </summary>
        private Renrafen.Tool.ComModule.Upload.IDao.ISpItemContentDao _spItemContentDao;
        private Renrafen.Tool.ComModule.Upload.IDao.ISpSysSortDao _spSysSortDao;

        private Renrafen.Tool.ComModule.Upload.IDao.ISpSellPropertyDao _spSellPropertyDao;

        private Renrafen.Tool.ComModule.Upload.IDao.ISpPropertyDao _spPropertyDao;

        private Renrafen.Tool.ComModule.Upload.IDao.ISpPicturesDao _spPicturesDao;

        private Renrafen.Tool.ComModule.Upload.IDao.ISpItemDao _spItemDao;
        private ISpFoodSecurityDao _spFoodSecurityDao;

        string pic = string.Empty;

        //取变种属性的值
        Dictionary<int, DataTable> _dicPropertyValue = new Dictionary<int, DataTable>();

        /// <summary>
        /// Takes every data-access object by injection; the class creates none of them itself.
        /// </summary>
        public ModifyItemTmallService(Renrafen.Tool.ComModule.Upload.IDao.ISpItemContentDao spItemContentDao
            
            , 
            Renrafen.Tool.ComModule.Upload.IDao.IUploadPictureDao uploadPictureDao
            , Renrafen.Tool.ComModule.Upload.IDao.ISpSysSortDao sp_sysSortDao
            , Renrafen.Tool.ComModule.Upload.IDao.ISpSellPropertyDao spSellPropertyDao
            , Renrafen.Tool.ComModule.Upload.IDao.ISpPropertyDao spPropertyDao
            , Renrafen.Tool.ComModule.Upload.IDao.ISpPicturesDao spPicturesDao
            , Renrafen.Tool.ComModule.Upload.IDao.ISpFoodSecurityDao spFoodSecurityDao
            , Renrafen.Tool.ComModule.Upload.IDao.ISpItemDao spItemDao
            
            )
        {
            this._spItemContentDao = spItemContentDao;
            // _uploadPictureDao is assigned here but is the only one of these objects not passed
            // to RegisterDao below.
            this._uploadPictureDao = uploadPictureDao;
            this._spSysSortDao = sp_sysSortDao;
            this._spSellPropertyDao = spSellPropertyDao;
            this._spPropertyDao = spPropertyDao;
            this._spPicturesDao = spPicturesDao;
            this._spFoodSecurityDao = spFoodSecurityDao;
            this._spItemDao = spItemDao;

            // Each data-access field set above is handed to the base service's RegisterDao, one
            // call per field.
            RegisterDao(_spItemContentDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spPicturesDao);
            RegisterDao(_spFoodSecurityDao);
            RegisterDao(_spItemDao);
            
        }
        /// <summary>
        /// 上传（商品更新）
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        /// <returns></returns>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Stays null until SetPorperty fills it through its out parameter; it is then passed
            // to UpdateItemForSchema.
            Dictionary<string,string> skuKeyValue = null;
            UploadMessage result = new UploadMessage();
            // Rejects a missing task, or an item id of zero or below (for example Itemid 0),
            // before any check or lookup runs.
            if (uploadTaskDetail == null || uploadTaskDetail.Itemid <= 0)
            {
                result.IsOk = false;
                result.ErrorMessage = "参数错误";
                return result;
            }
            // Everything from the item check to the final update runs inside this try, so a
            // failure in any step is turned into a message by the catch below.
            try
            {
                //检查商品
                IItemCheckService itemCheck = ObjectGetter.GetServiceByName<IItemCheckService>(((int)Renrafen.Tool.ComModule.DbEntity.FunctionCode.TaoBaoModifyItemTask).ToString());
                // ToolCode is copied onto the check service before CheckItem runs, so the check
                // uses the same tool code as this service.
                itemCheck.ToolCode = ToolCode;
                // A non-empty string means the check failed; that text becomes the error message
                // and no request is built.
                string checkMessage = itemCheck.CheckItem(uploadTaskDetail.Itemid);
                if (!string.IsNullOrEmpty(checkMessage))
                {
                    result.ErrorMessage = checkMessage;
                    result.IsOk = false;
                    return result;
                }

                Sp_item modifyItem = this._spItemDao.Get(uploadTaskDetail.Itemid);
                // The online key is required because it is converted into NumIid, which identifies
                // the listed item to update.
                if (string.IsNullOrEmpty(modifyItem.Onlinekey))
                {
                    result.IsOk = false;
                    result.ErrorMessage = "onlinekey 为空";
                    return result;
                }
               
                //接口参数
                ItemUpdateRequest itemUpdate = new ItemUpdateRequest();
                //用于Onlime获取商品ID标记宝贝信息
                itemUpdate.NumIid = DataConvert.ToLong(modifyItem.Onlinekey);
                //商品和ID的绑定
                itemUpdate.ProductId = modifyItem.Productid;
                //标题
                itemUpdate.Title = modifyItem.Name;
                //条形码
                itemUpdate.Barcode = modifyItem.Barcode;

                //商品卖点,比如Iphone4S:快来买啊
                if (!string.IsNullOrEmpty(modifyItem.SellPoint))
                {
                    // The sell point is set only when there is text, so an empty value leaves the
                    // request's sell point unset.
                    itemUpdate.SellPoint = modifyItem.SellPoint;
                }

                //全新，已使用

                SetStuffStatus(modifyItem, itemUpdate);

                //所在地

                itemUpdate.LocationState = modifyItem.Province != null ? modifyItem.Province.Trim() : string.Empty;

                // A null province or city becomes an empty string; any other value is sent
                // trimmed.
                itemUpdate.LocationCity = modifyItem.City != null ? modifyItem.City.Trim() : string.Empty;

                //价格

                if (DataConvert.ToBoolean(uploadTaskDetail.Modifyprice))
                {
                    // Price is sent only when the task's Modifyprice flag converts to true, while
                    // Increment and Num below are always sent.
                    itemUpdate.Price = modifyItem.Price.ToString();
                }
                //修改加价幅度
                itemUpdate.Increment = modifyItem.Pricerise.ToString();

                //库存

                itemUpdate.Num = modifyItem.Nums;

                //积分
                itemUpdate.AuctionPoint = DataConvert.ToLong(modifyItem.Auctionpoint);

                //出售周期
                itemUpdate.ValidThru = DataConvert.ToLong(modifyItem.Validdate);

                //运费承担方式
                SetFreightPayer(modifyItem, itemUpdate);

                //物流重量
                if (modifyItem.Weight > 0)
                {
                    // Weight is sent only when it is positive.
                    itemUpdate.ItemWeight = Renrafen.CommonUtil.DataConvert.ToString(modifyItem.Weight);
                }

                //物流体积
                string bulk = modifyItem.Size;

                // The number is read from the text after the first colon; for "bulk:0.5" that is
                // 0.5. With no colon, IndexOf returns -1, so the whole string is converted.
                decimal sxfCount = string.IsNullOrEmpty(bulk) ? 0 : DataConvert.ToDecimal(bulk.Substring(bulk.IndexOf(':') + 1));
                // Size is sent, trimmed, only when it contains "bulk:" and its number is positive;
                // "bulk:0.5" is sent, "bulk:0" is not.
                if (!string.IsNullOrEmpty(bulk) && sxfCount > 0 && bulk.Contains("bulk:"))
                {
                    itemUpdate.ItemSize = modifyItem.Size.Trim();
                }

                //库存计数 拍下减库存1、付款减库存0

                itemUpdate.SubStock = modifyItem.Substock;

                //上下架
                SetApproveStatus(modifyItem, itemUpdate);
                //是否橱窗推荐
                itemUpdate.HasShowcase = DataConvert.ToBoolean(modifyItem.Isrmd);

                //7天包退

                itemUpdate.SellPromise = DataConvert.ToBoolean(modifyItem.Isreturn);

                //是否会员打折

                itemUpdate.HasDiscount = DataConvert.ToBoolean(modifyItem.Discount);

                //发票

                SetHasInvoice(modifyItem, itemUpdate);
                //保修

                SetHasWarranty(modifyItem, itemUpdate);

                //商家编码
                itemUpdate.OuterId = modifyItem.Code;

                //商品所属类目下自定义类目列表 如，"123,345,888"
                SetSellerCids(modifyItem, itemUpdate);

                //描述
                SetDesc(modifyItem, itemUpdate);

                // Food security details are added after the description and before the category is
                // set.
                SetFoodSecurity(modifyItem, itemUpdate);
                //类目属性
                SetCid(modifyItem, itemUpdate);

                //变种属性
                string propertyAlias = string.Empty;
                // Must run before UpdateItemForSchema, because it produces the skuKeyValue map
                // that the update needs.
                SetPorperty(modifyItem, itemUpdate, out skuKeyValue,out propertyAlias);
                // Unlike the other helpers, SetSku also receives the task detail.
                SetSku(modifyItem, itemUpdate, uploadTaskDetail);
                //更新具体业务实体
                result = UpdateItemForSchema(itemUpdate, modifyItem, skuKeyValue);
            }
            catch (Exception ex)
            {
                // Replaces whatever result had been built so far with a message produced by the
                // base service from the exception.
                result = this.GetUploadMessage(ex);

            }
            // The single exit for the try path; the early returns above cover validation and check
            // failures.
            return result;
        }

    }
}
