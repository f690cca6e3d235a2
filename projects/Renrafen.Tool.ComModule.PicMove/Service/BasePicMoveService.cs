// Renrafen.Tool.ComModule.PicMove.Service.BasePicMoveService: what the platforms' picture move services share (download a picture, the shop's album folders, the item's result row), written from its subclasses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.PicMove.Service
{
    public abstract class BasePicMoveService : CommonBaseService
    {
        /// <summary>
        /// 网店的相册目录（网店 -> 目录）
        /// </summary>
        protected static Dictionary<int, IList<Sys_pictureCategory>> shopCateDic = new Dictionary<int, IList<Sys_pictureCategory>>();

        /// <summary>
        /// 图片地址中的文件名（不含参数）
        /// </summary>
        protected string GetFileName(string url)
        {
            string path = url.Split('?', '#')[0];
            return Path.GetFileName(path.TrimEnd('/'));
        }

        /// <summary>
        /// 下载图片；失败时errMsg为原因
        /// </summary>
        protected bool GetDataByUrl(string url, out byte[] data, out string errMsg)
        {
            data = null;
            errMsg = string.Empty;
            try
            {
                using (WebClient client = new WebClient())
                {
                    data = client.DownloadData(url);
                }
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 网店的相册目录（首次读取后缓存）
        /// </summary>
        protected Sys_pictureCategory GetPictureCategory(int shopId, string categoryId)
        {
            IList<Sys_pictureCategory> categories;
            lock (shopCateDic)
            {
                if (!shopCateDic.TryGetValue(shopId, out categories))
                {
                    categories = ToolServer.ShopData.GetPictureCategoryList(shopId) ?? new List<Sys_pictureCategory>();
                    shopCateDic[shopId] = categories;
                }
            }
            return categories.FirstOrDefault(c => c.Categoryid == categoryId);
        }

        /// <summary>
        /// 所选相册目录是否属于该网店
        /// </summary>
        protected bool GetImgSortExist(int shopId, string categoryId)
        {
            return !string.IsNullOrEmpty(categoryId) && GetPictureCategory(shopId, categoryId) != null;
        }

        /// <summary>
        /// 所选相册不属于该网店时改用的相册：网店的第一个相册（没有时为空）
        /// </summary>
        protected string GetImgCId(int shopId)
        {
            GetPictureCategory(shopId, null);
            IList<Sys_pictureCategory> categories;
            lock (shopCateDic)
            {
                categories = shopCateDic[shopId];
            }
            return categories.Count > 0 ? categories[0].Categoryid : string.Empty;
        }

        /// <summary>
        /// 商品的搬家结果：共total张，未搬成的为上传失败和取图失败之和；出现不能继续的错误时搬家停止
        /// </summary>
        protected PicMoveItemViewEntity GetPicMoveItemViewEntity(int total, int failUpload, int failGet, KeyValuePair<int, string> itemIdToName, bool urgentErr, string errorMessage)
        {
            int failed = failUpload + failGet;
            PicMoveItemViewEntity item = new PicMoveItemViewEntity();
            item.ItemId = itemIdToName.Key;
            item.ItemName = itemIdToName.Value;
            item.ModifyText = "编辑";
            item.RemoveText = "移除";
            item.SuccessMoveCount = Math.Max(total - failed, 0);
            item.FailedMoveCount = failed;
            item.MoveState = failed > 0 || urgentErr ? PicMoveItemViewEntity.MoveStateEnum.PartialFailed : PicMoveItemViewEntity.MoveStateEnum.AllSuccess;
            item.RegainMoveText = item.MoveState == PicMoveItemViewEntity.MoveStateEnum.AllSuccess ? string.Empty : "重新搬家";
            item.MovedMsg = "共" + total + "张图片，成功" + item.SuccessMoveCount + "张，失败" + failed + "张" + (string.IsNullOrEmpty(errorMessage) ? string.Empty : "：" + errorMessage);
            item.UrgentErrOccor = urgentErr;
            item.UrgentErrInfo = errorMessage;
            return item;
        }
    }
}
