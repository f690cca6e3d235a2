// Renrafen.Tool.ComModule.Download.Service: the Taobao and Paipai detail downloads that ServiceRegister names and no part holds, written after the JD and 1688 detail downloads beside them: each item (by its online key, or each item still waiting when the download is recorded) is read from the marketplace, kept in the tool database, and the progress and the end are reported.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download.IDao;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// 商品详情下载：逐个下载商品并保存，报告进度及结果
    /// </summary>
    public abstract class DownloadDetailServiceBase : CommonBaseService, IDownloadDetailService
    {
        private bool _inExc;

        public event ProgressChangedEventHandler DownloadItemInfoProgressChanged;
        public event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// 从网店取商品详情；取不到时返回null并给出原因
        /// </summary>
        protected abstract ItemDetailTaobaoViewEntity GetItemDetail(DownloadItemInfoViewEntity viewEntity, string onlineKey, out string failMsg);

        protected abstract void SaveItemDetail(ItemDetailTaobaoViewEntity itemDetail);
        protected abstract IList<Sp_waitDownloadItem> GetSpWaitDownloadItemList(Sys_shop sysShop);
        protected abstract void SaveSpWaitDownloadItem(IList<Sp_waitDownloadItem> list);
        protected abstract void UpdateSpWaitDownloadItem(Sp_waitDownloadItem item);

        public void StartDownload(DownloadItemInfoViewEntity downloadDetailViewEntity)
        {
            _inExc = true;
            Thread thread = new Thread(() => Download(downloadDetailViewEntity)) { IsBackground = true };
            thread.Start();
        }

        public void StopDownload()
        {
            _inExc = false;
        }

        private void Fire(Action action)
        {
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// 下载：记录下载时，商品先记为待下载，已成功的不再下载，每个商品的结果记在其上
        /// </summary>
        protected void Download(DownloadItemInfoViewEntity viewEntity)
        {
            DownloadEndViewEntity end = new DownloadEndViewEntity();
            try
            {
                _inExc = true;
                IList<string> onlineKeys = viewEntity.OnlineKeyList ?? new List<string>();
                if (viewEntity.RecordDownload)
                {
                    if (onlineKeys.Count > 0)
                    {
                        SaveSpWaitDownloadItem(onlineKeys.Select(k => WaitItem(viewEntity.SourceShop, k, 0, string.Empty)).ToList());
                    }
                    IList<Sp_waitDownloadItem> waiting = GetSpWaitDownloadItemList(viewEntity.SourceShop) ?? new List<Sp_waitDownloadItem>();
                    end.SuccessCount = waiting.Count(w => w.Downloadstate == 1);
                    end.TotalCount = waiting.Count;
                    onlineKeys = waiting.Where(w => w.Downloadstate != 1).Select(w => w.Onlinekey).ToList();
                }
                else
                {
                    end.TotalCount = onlineKeys.Count;
                }
                foreach (string onlineKey in onlineKeys)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    string failMsg;
                    ItemDetailTaobaoViewEntity itemDetail = null;
                    try
                    {
                        itemDetail = GetItemDetail(viewEntity, onlineKey, out failMsg);
                        if (itemDetail != null)
                        {
                            SaveItemDetail(itemDetail);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("下载商品详情出错：" + onlineKey, ex);
                        itemDetail = null;
                        failMsg = ex.Message;
                    }
                    if (itemDetail != null)
                    {
                        end.SuccessCount++;
                    }
                    else
                    {
                        end.FailCount++;
                    }
                    if (viewEntity.RecordDownload)
                    {
                        UpdateSpWaitDownloadItem(WaitItem(viewEntity.SourceShop, onlineKey, itemDetail != null ? 1 : 2, failMsg));
                    }
                    ProgressBarViewEntity progress = new ProgressBarViewEntity
                    {
                        TaskInfo = "正在下载商品详情",
                        MaxValue = end.TotalCount,
                        CurValue = end.SuccessCount + end.FailCount,
                        ProgressInfo = string.Format("成功{0}个，失败{1}个", end.SuccessCount, end.FailCount)
                    };
                    Fire(() => { if (DownloadItemInfoProgressChanged != null) DownloadItemInfoProgressChanged(progress); });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载商品详情出错", ex);
            }
            _inExc = false;
            Fire(() => { if (DownloadEnd != null) DownloadEnd(end); });
        }

        private static Sp_waitDownloadItem WaitItem(Sys_shop shop, string onlineKey, int state, string failMsg)
        {
            return new Sp_waitDownloadItem
            {
                Onlinekey = onlineKey, Downloadstate = state, Downloadfailmsg = failMsg, Modifytime = DateTime.Now,
                Sszgusername = Renrafen.ToolBox.Common.CurrentLoginUser.UserName, Sysid = shop.Sysid, Shopid = shop.Id
            };
        }

        /// <summary>
        /// 商品的基本信息（下载任务、网店、已下载详情）
        /// </summary>
        protected static Sp_item NewItem(DownloadItemInfoViewEntity viewEntity, string onlineKey)
        {
            return new Sp_item
            {
                Shopid = viewEntity.SourceShop.Id, Sysid = viewEntity.SourceShop.Sysid, Onlinekey = onlineKey, Taskid = viewEntity.taskId, Del = 0, Synchdetail = 1,
                Sszgusername = Renrafen.ToolBox.Common.CurrentLoginUser.UserName, Modifydate = DateTime.Now
            };
        }
    }

    /// <summary>
    /// 淘宝商品详情下载（taobao.item.seller.get）：基本信息、图片、描述、类目、属性、SKU、店铺分类
    /// </summary>
    public class DownloadDetailTaobaoService : DownloadDetailServiceBase
    {
        private readonly IDownloadDetailTaobaoDao _dao;

        public DownloadDetailTaobaoService(IDownloadDetailTaobaoDao downloadDetailTaobaoDao)
        {
            _dao = downloadDetailTaobaoDao;
            RegisterDao(_dao);
        }

        protected override ItemDetailTaobaoViewEntity GetItemDetail(DownloadItemInfoViewEntity viewEntity, string onlineKey, out string failMsg)
        {
            Top.Api.Request.ItemSellerGetRequest request = new Top.Api.Request.ItemSellerGetRequest
            {
                Fields = "num_iid,title,price,num,outer_id,desc,pic_url,item_imgs,cid,props,skus,seller_cids,stuff_status,type,valid_thru,approve_status",
                NumIid = DataConvert.ToLong(onlineKey)
            };
            Top.Api.Response.ItemSellerGetResponse response = ToolServer.Taobao.Item.ItemSellerGet(request, viewEntity.SourceShop.Id);
            if (response == null || response.IsError || response.Item == null)
            {
                failMsg = response == null ? "未取到商品" : response.ErrMsg + response.SubErrMsg;
                return null;
            }
            failMsg = string.Empty;
            Top.Api.Domain.Item item = response.Item;
            Sp_item spItem = NewItem(viewEntity, onlineKey);
            spItem.Name = item.Title;
            spItem.Price = DataConvert.ToDecimal(item.Price);
            spItem.Nums = DataConvert.ToInt(item.Num);
            spItem.Code = item.OuterId;
            spItem.Photo = item.PicUrl;
            // 成色、出售方式、有效期、上下架，如批量修改工具的淘宝详情下载所取（上传前的商品检测要它们）
            spItem.Neworold = item.StuffStatus == "new" ? "5" : item.StuffStatus == "unused" ? "8" : item.StuffStatus == "second" ? "6" : string.Empty;
            spItem.Selltype = item.Type == "fixed" ? "b" : item.Type == "auction" ? "a" : string.Empty;
            spItem.Selltypename = item.Type == "fixed" ? "一口价" : item.Type == "auction" ? "拍卖" : string.Empty;
            spItem.Validdate = DataConvert.ToString(item.ValidThru);
            spItem.State = item.ApproveStatus == "onsale" ? 1 : 0;
            spItem.Onsell = item.ApproveStatus == "onsale" ? "0" : "2";
            IEnumerable<Top.Api.Domain.ItemImg> imgs = (item.ItemImgs ?? new List<Top.Api.Domain.ItemImg>()).OrderBy(i => i.Position);
            Sys_sysSort sort = ToolServer.ProductData.GetSortBySysIdAndKeys(viewEntity.SourceShop.Sysid, DataConvert.ToString(item.Cid));
            if (sort != null) { spItem.Syssortid = sort.Id; spItem.Syssortkeys = sort.Keys; spItem.Syssortname = sort.Name; }
            return new ItemDetailTaobaoViewEntity
            {
                SpItem = spItem,
                SpItemContent = viewEntity.DownloadAllDetail ? new Sp_itemContent { Content = item.Desc } : null,
                SpPicturesList = (viewEntity.OnlyDownloadMajorImg ? imgs.Take(1) : imgs).Select((i, index) => new Sp_pictures { Url = i.Url, Localpath = LocalCopy(i.Url, onlineKey), Picindex = index, Keys = DataConvert.ToString(i.Id) }).ToList(),
                SpSysSort = sort == null ? null : new Sp_sysSort { Syssortid = sort.Id, Syssortname = sort.Name, Syssortpath = sort.Path, Sysid = viewEntity.SourceShop.Sysid },
                SpPropertyList = (item.Props ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => new Sp_property { Propertyid = DataConvert.ToInt(p.Split(':')[0]), Value = p, Issellpro = 0 }).ToList(),
                SpSellPropertyList = (item.Skus ?? new List<Top.Api.Domain.Sku>())
                    .Select(s => new Sp_sellProperty { Sellproinfos = s.Properties, Price = DataConvert.ToDecimal(s.Price), Nums = DataConvert.ToInt(s.Quantity), Code = s.OuterId }).ToList(),
                SpShopSortList = (item.SellerCids ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(c => new Sp_shopSort { Shopid = viewEntity.SourceShop.Id, Shopsortid = DataConvert.ToInt(c) }).ToList()
            };
        }

        /// <summary>
        /// 图片下载到工具的图片目录（如1688详情下载），返回相对程序目录的路径；下载不了时为null，图片只留网址
        /// </summary>
        private string LocalCopy(string url, string onlineKey)
        {
            ImageOperator imgOpe = new ImageOperator();
            string file = string.IsNullOrEmpty(url) ? string.Empty : imgOpe.DownLoadPicture(url, null, 60000, 60000);
            return string.IsNullOrEmpty(file) ? null : imgOpe.TransPicture(file, ToolCode, onlineKey);
        }

        protected override void SaveItemDetail(ItemDetailTaobaoViewEntity itemDetail) { _dao.SaveItemDetail(itemDetail); }
        protected override IList<Sp_waitDownloadItem> GetSpWaitDownloadItemList(Sys_shop sysShop) { return _dao.GetSpWaitDownloadItemList(sysShop); }
        protected override void SaveSpWaitDownloadItem(IList<Sp_waitDownloadItem> list) { _dao.SaveSpWaitDownloadItem(list); }
        protected override void UpdateSpWaitDownloadItem(Sp_waitDownloadItem item) { _dao.UpdateSpWaitDownloadItem(item); }
    }

    /// <summary>
    /// 拍拍商品详情下载（Item.GetItem）：基本信息、主图、描述
    /// </summary>
    public class DownloadDetailPaipaiService : DownloadDetailServiceBase
    {
        private readonly IDownloadDetailPaipaiDao _dao;

        public DownloadDetailPaipaiService(IDownloadDetailPaipaiDao downloadDetailPaipaiDao)
        {
            _dao = downloadDetailPaipaiDao;
            RegisterDao(_dao);
        }

        protected override ItemDetailTaobaoViewEntity GetItemDetail(DownloadItemInfoViewEntity viewEntity, string onlineKey, out string failMsg)
        {
            Open.Paipai.Response.GetItemResponse response = ToolServer.Paipai.Item.GetItem(new Open.Paipai.Request.GetItemRequest { ItemCode = onlineKey });
            if (response == null || string.IsNullOrEmpty(response.ItemName))
            {
                failMsg = "未取到商品";
                return null;
            }
            failMsg = string.Empty;
            Sp_item spItem = NewItem(viewEntity, onlineKey);
            spItem.Name = response.ItemName;
            spItem.Price = response.ItemPrice / 100m; // 拍拍的价格以分计
            spItem.Nums = DataConvert.ToInt(response.StockCount);
            spItem.Code = response.ItemLocalCode;
            spItem.Photo = response.PicLink;
            return new ItemDetailPaipaiViewEntity
            {
                SpItem = spItem,
                SpItemContent = viewEntity.DownloadAllDetail ? new Sp_itemContent { Content = response.DetailInfo } : null,
                SpPicturesList = string.IsNullOrEmpty(response.PicLink) ? null : new List<Sp_pictures> { new Sp_pictures { Url = response.PicLink, Picindex = 0 } }
            };
        }

        protected override void SaveItemDetail(ItemDetailTaobaoViewEntity itemDetail) { _dao.SaveItemDetail((ItemDetailPaipaiViewEntity)itemDetail, null); }
        protected override IList<Sp_waitDownloadItem> GetSpWaitDownloadItemList(Sys_shop sysShop) { return _dao.GetSpWaitDownloadItemList(sysShop); }
        protected override void SaveSpWaitDownloadItem(IList<Sp_waitDownloadItem> list) { _dao.SaveSpWaitDownloadItem(list); }
        protected override void UpdateSpWaitDownloadItem(Sp_waitDownloadItem item) { _dao.UpdateSpWaitDownloadItem(item); }
    }
}
