/*
 * Creates marketplace products from stored catalogue items, then attaches their gallery and
 * sale-property images. UpLoadTmallProduct loads each item by id and hands it to ProductAdd.
 * Whenever a product id comes back, it saves that id, the detail url and state 1 on the item, then
 * uploads the item's pictures through ProductImgUpload and ProductPropimgUpload. Every upload
 * reads its image file through GetImg, which resolves stored paths under the application
 * directory. Errors are not thrown to the caller; they come back as concatenated message text.
 */
using System;
using System.Collections.Generic;
using Top.Api.Request;
using Top.Api.Response;
using System.IO;
using Renrafen.ToolBox.Tool;
using Top.Api.Util;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.BatchBasemodel.CommonModule.CpItemPublicClasses;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadBasemodel.Presenters;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.ItemCheck.BaseModule.Presenters;



namespace Renrafen.Tool.ComModule.Upload.Dao
{
    /// <summary>
    /// 淘宝的产品接口  1.6
    /// </summary>
    public class AddTmallInfosDao : CommonBaseDao, IAddTmallInfosDao
    {
        ImageOperator imageOperator = new ImageOperator();

        /// <summary>
        /// 上传宝贝信息给淘宝
        /// </summary>
        /// <param name="cpItemIdList"></param>
        /// <returns></returns>
        public string UpLoadTmallProduct(List<int> cpItemIdList)
        {
            // These hold across iterations and are never reset per item here; ProductAdd resets
            // productId and url itself, but errMsg carries over and collects the image upload
            // results of every item.
            long productId = 0;
            string errMsg = string.Empty;
            string url = string.Empty;
            bool isSuccess = false;
            foreach (int id in cpItemIdList)
            {
                //获取cpItem数据
                Cp_item cpItem = Session.GetEntityByKey<Cp_item>(id);
                // The item's shop id is passed to every remote call made for this item.
                int shopId = cpItem.Shopid;
                //上传产品基本信息  并返回总体错误信息
                isSuccess = ProductAdd(shopId, cpItem, ref productId, ref errMsg, ref url);
                // Only productId decides whether images are uploaded, not the returned flag. A
                // duplicate-submission response returns true with the existing id, so its images
                // are still sent. A success whose response has no Product leaves productId at 0
                // and skips them.
                if (productId != 0)
                {
                    cpItem.Productid = productId.ToInt();
                    cpItem.Url = url;
                    cpItem.State = 1;
                    Session.UpdateByKey(cpItem);
                    //上传产品图
                    IList<Cp_pic> cpPicList = Session.GetEntityListByWhere<Cp_pic>("cpitemid ={0}", id);
                    // Gallery and sale-option image results are appended to errMsg, so earlier
                    // messages reach the caller.
                    errMsg += ProductImgUpload(shopId, productId.ToInt(), cpPicList);
                    //产品颜色尺码图
                    IList<Cp_sellproPic> cpSellProPicList = Session.GetEntityListByWhere<Cp_sellproPic>("cpitemid ={0}", id);
                    errMsg += ProductPropimgUpload(shopId, productId.ToInt(), cpSellProPicList);
                }
            }
            // This is empty when every step succeeded. When ProductAdd fails, its message is
            // assigned to errMsg, replacing the text gathered for earlier items rather than adding
            // to it.
            return errMsg;
        }



        /// <summary>
        /// 添加产品
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="cpItem"></param>
        /// <param name="productId"></param>
        /// <param name="errMsg"></param>
        /// <param name="url"></param>
        public bool ProductAdd(int shopId, Cp_item cpItem, ref long productId, ref string errMsg, ref string url)
        {
            // Resetting the ref outputs first means a missing main image or a failed call leaves
            // productId at 0 and url empty, which is what the caller tests.
            productId = 0;
            url = string.Empty;
            ProductAddRequest req = new ProductAddRequest();

            req.Cid = cpItem.Syssortid;
            req.Binds = cpItem.Binds;
            req.CustomerProps = cpItem.Customerprops;
            req.Desc = cpItem.Desc;

            // GetImg returns null when the file is absent. In that case the product is not
            // submitted at all, and errMsg is overwritten with the missing-main-image text.
            if (GetImg(cpItem.Picurl) != null)
            {
                req.Image = GetImg(cpItem.Picurl);
            }
            else
            {
                errMsg = "主图不存在";
                return false;
            }            
            req.Name = cpItem.Name;
            req.OuterId = DataConvert.ToString(cpItem.Outerid);
            // Market date and packing list are only set when their string form is non-empty, so
            // blank values leave those request fields unset.
            if (!string.IsNullOrEmpty(DataConvert.ToString(cpItem.Marketdate)))
            {
                req.MarketTime = cpItem.Marketdate;
            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(cpItem.Packinglist)))
            {
                req.PackingList = cpItem.Packinglist;
            }
            req.Price = DataConvert.ToString(cpItem.Price);
            req.PropertyAlias = cpItem.Propertyalias;
            req.Props = cpItem.Props;
            req.SaleProps = cpItem.Saleprops;
            ProductAddResponse rsp = null;
            try
            {
                // An exception thrown by this call is caught below, and its message is returned as
                // errMsg with false.
                rsp = ToolServer.Taobao.Product.ProductAdd(req, shopId);
                if (!rsp.IsError)
                {
                    // A success without a Product body still returns true, with productId left at
                    // 0.
                    if (rsp.Product != null)
                    {
                        productId = rsp.Product.ProductId;
                        url = "http://sell.tmall.com/auction/spu/detail.htm?spu_id=" + rsp.Product.ProductId;
                    }
                }
                else
                {
                    // A duplicate-submission error still carries the existing product id after the
                    // marker, and parsing it lets the item be treated as created. The marker
                    // searched for on the next line is five characters long, so index + 5 starts
                    // just after it. For a message ending in that marker followed by "12345;",
                    // Substring gives "12345;" and Trim(';') leaves 12345.
                    if (!string.IsNullOrEmpty(rsp.SubErrMsg) && rsp.SubErrMsg.IndexOf("请勿重复提交-产品ID") >= 0)
                    {
                        int index = rsp.SubErrMsg.IndexOf("产品ID:");
                        productId = rsp.SubErrMsg.Substring(index + 5).Trim(';').ToLong();
                        url = "http://sell.tmall.com/auction/spu/detail.htm?spu_id=" + productId;
                        Log.WriteLog(rsp.SubErrMsg);
                        Log.WriteLog("产品ID：" + productId);
                    }
                    else if (!string.IsNullOrEmpty(rsp.SubErrMsg) && rsp.SubErrMsg.IndexOf("请勿重复提交-已有产品ID[") >= 0)
                    {
                        // The bracketed form takes the text between the five-character marker and
                        // the last ']'. With the marker at index 10 and ']' at index 20,
                        // Substring(15, 5) yields the five digits in between. If no ']' follows
                        // the marker, productId stays 0 and the method still returns true.
                        int index = rsp.SubErrMsg.IndexOf("产品ID[");
                        int index1 = rsp.SubErrMsg.LastIndexOf("]");
                        if (index1 > index)
                        {
                            productId = rsp.SubErrMsg.Substring(index + 5, index1 - index - 5).ToLong();
                            url = "http://sell.tmall.com/auction/spu/detail.htm?spu_id=" + productId;
                            Log.WriteLog(rsp.SubErrMsg);
                            Log.WriteLog("产品ID：" + productId);
                        }
                    }
                    else
                    {
                        //获取具体的错误信息
                        Log.WriteLog(rsp.SubErrMsg);
                        // The message falls back in order: sub-error message, then the general
                        // error message, then the error code and sub-error code joined together.
                        errMsg = rsp.SubErrMsg;
                        if (string.IsNullOrEmpty(errMsg))
                        {
                            errMsg = rsp.ErrMsg;
                        }
                        if (string.IsNullOrEmpty(errMsg))
                        {
                            errMsg = rsp.ErrCode + rsp.SubErrCode;
                        }
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e.Message);
                errMsg = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 上传图片和属性
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="productId"></param>
        /// <param name="cpPicList"></param>
        /// <returns></returns>
        public string ProductImgUpload(int shopId, int productId, IList<Cp_pic> cpPicList)
        {
            string result = string.Empty;
            // One request object is reused for every picture; only Image and Position change
            // between calls.
            ProductImgUploadRequest req = new ProductImgUploadRequest();
            ProductImgUploadResponse rsp = null;
            req.ProductId = productId.ToLong();
            // Positions are numbered from 1 in list order and count successful and failed pictures
            // alike. So a message for picture 3 refers to the third entry of cpPicList. IsMajor is
            // false for all of them, leaving the main image as ProductAdd set it.
            int seq = 1;
            foreach (Cp_pic cpPic in cpPicList)
            {
                req.Image = GetImg(cpPic.Url);
                req.IsMajor = false;
                req.Position = seq.ToLong();
                rsp = ToolServer.Taobao.Product.ProductImgUpload(req, shopId);
                // A failed picture adds its message and the loop goes on to the next one. An empty
                // list, or one where every upload succeeds, returns an empty string.
                if (rsp.IsError)
                {
                    result += "第" + seq + "张图片上传出错";
                }
                seq++;
            }
            return result;
        }

        /// <summary>
        /// 销售属性图片上传
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="productId"></param>
        /// <param name="cpSellProPicList"></param>
        /// <returns></returns>
        public string ProductPropimgUpload(int shopId, int productId, IList<Cp_sellproPic> cpSellProPicList)
        {
            string result = string.Empty;
            // This follows the same pattern as ProductImgUpload. Each entry's Props is sent along
            // with its image, and seq only numbers the error messages.
            ProductPropimgUploadRequest req = new ProductPropimgUploadRequest();
            ProductPropimgUploadResponse rsp = null;
            req.ProductId = productId.ToLong();
            int seq = 1;
            foreach (Cp_sellproPic cpSellProPicList1 in cpSellProPicList)
            {
                req.Image = GetImg(cpSellProPicList1.Pic);
                req.Props = cpSellProPicList1.Props;
                rsp = ToolServer.Taobao.Product.ProductPropimgUpload(req, shopId);
                if (rsp.IsError)
                {
                    result += "第" + seq + "销售属性上传出错";
                }
                seq++;
            }
            return result;
        }

        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private FileItem GetImg(string url)
        {
            // The stored url is appended to the application directory by plain string
            // concatenation, so it is read relative to that directory exactly as stored.
            string filePath = AppConfig.CurrentDomainDirectory + url;
            // A missing file yields null instead of an exception. ProductAdd treats that null as a
            // reason to stop before submitting.
            if (!System.IO.File.Exists(filePath))
            {
                return null;
            }
            FileInfo fileInfo = new FileInfo(filePath);
            FileItem fileItem = new FileItem(filePath);
            return fileItem;
        }
    }
}
