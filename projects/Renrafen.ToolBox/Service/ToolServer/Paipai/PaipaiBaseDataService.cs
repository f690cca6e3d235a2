/*
 * Downloads a Paipai shop's base data into the local database: freight templates, custom shop
 * categories, picture-space directories and subscription status. One instance, created by the
 * static initializer, is handed out by Singleton(), and its DAO comes from ObjectGetter.
 * DownloadBaseData runs the steps in order on the caller's thread, except the picture directories,
 * which are fetched on a background thread and may still be loading when subscription info is
 * read. Freight and categories use the unauthorized token with the username as seller id.
 * Directories use the shop token. Subscriptions use a token built from the username and the
 * decrypted authcode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Open.Paipai.Errors;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Business;

namespace Renrafen.ToolBox.Service.ToolServer.Paipai
{
    /// <summary>
    /// PaipaiBaseDataService 基础资料下载服务类
    /// </summary>
    internal class PaipaiBaseDataService
    {
        /// <summary>
        /// Created once when the type is first used; the private constructor keeps this the only
        /// instance.
        /// </summary>
        static PaipaiBaseDataService _paipaiBaseDataService = new PaipaiBaseDataService();
        private IShopDataDao _shopDataDao = null;

        /// <summary>
        /// 初始化
        /// </summary>
        private PaipaiBaseDataService()
        {
            // The DAO is resolved through ObjectGetter because the private constructor cannot take
            // it as a parameter.
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns></returns>
        public static PaipaiBaseDataService Singleton()
        {
            return _paipaiBaseDataService;
        }
        
        #region 下载基础资料

        /// <summary>
        /// 下载所有基础资料
        /// </summary>
        /// <param name="shop"></param> 
        public void DownloadBaseData(Sys_shop shop)
        {
            //运费模板
            DowndloadPaipaiShopShip(shop);

            //自定义分类
            DowndloadPaipaiShopSort(shop);

            //图片空间目录
            DownLoadPictureCategory(shop);

            
            // The returned message is discarded, as is the one from DownLoadPictureCategory;
            // failures reach only the log.
            DownloadOrderInfo(shop);//下载订购信息
            
        }

        /// <summary>
        /// Recomputed on every read, so the two reads in DownloadOrderInfo can differ slightly.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime now = DateTime.Now; 
                try
                {
                    // Shifts local time by a clock offset kept on the Ixvonex client so deadline
                    // checks use server-aligned time; if reading it fails, plain local time is
                    // used.
                    now = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    // If the offset cannot be read, the failure is logged and unshifted local time
                    // is returned instead of throwing.
                    Log.WriteLog( ex.Message);
                    now = DateTime.Now;
                }
                return now;
            }
        }

        /// <summary>
        /// 下载店铺订购信息
        /// </summary>
        /// <param name="shop"></param>
        public string DownloadOrderInfo(Sys_shop shop)
        {
            // Returns messages instead of throwing. An empty string means success; any other text
            // is the reason for failure.
            if (null == shop) return "网店不存在";
            if (shop.Sysid != (int)SysPlateform.Paipai)
            {
                return "本方法仅能用于拍拍网店";
            }

            string errMes = string.Empty;
            try
            {
                #region 获取订购信息 

                int shopId = shop.Id;
                // Only the id of the passed shop is used. All other fields are reloaded from the
                // database, so the save below writes the stored record with the new order fields.
                shop = _shopDataDao.GetShopById(shopId);//从数据库重新读取店铺，以免被修改已连接水宝账户的标记
                if (null == shop)
                {
                    return "网店不存在";
                }

                GetSubscribeListRequest request = new GetSubscribeListRequest()
                {
                    AppId = DataConvert.ToInt(  PaipaiAppInfo.PpAppId ),
                    UserUin = DataConvert.ToLong( shop.Username)
                };

                Appstore appstore = new Appstore();
                // The token here is built from the username and the decrypted Authcode rather than
                // through GetPaiPaiToken.
                GetSubscribeListResponse getSubscribeListResponse = appstore.GetSubscribeList(request,
                    PaiPaiTokenGetter.CreatePaiPaiToken(shop.Username, Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode)));
                             
                // A null response returns at once, so nothing is saved; the finally block still
                // logs the message.
                if (null == getSubscribeListResponse)
                {
                    errMes = "获取拍拍网店" + shop.Username + "订购信息出错";
                    return errMes;
                }
                if (getSubscribeListResponse.IsError)
                {
                    // Only these three codes set the expired message and state here. Other error
                    // codes change nothing at this point and fall through to the list check below.
                    if (getSubscribeListResponse.ErrCode == "1008" || getSubscribeListResponse.ErrCode == "8195" || getSubscribeListResponse.ErrCode == "1267")
                    {
                        errMes = "拍拍网店“" + shop.Username + "”尚未订购服务或服务已过期";
                        shop.OrderState = 0;
                    }
                }
                // An empty or missing list marks the shop as not subscribed, and that state is
                // still saved at the end.
                if (null == getSubscribeListResponse.AppUserSubscribeList
                    || getSubscribeListResponse.AppUserSubscribeList.Count <= 0)
                {
                    errMes = "拍拍网店“" + shop.Username + "”尚未订购服务或服务已过期";
                    shop.OrderState = 0;
                }
                else
                {
                    # region 获取订购服务最大截至日
                    DateTime subscribeDeadLine = DateTime.Now;
                    int chargeItemId = 0;
                    // Starts far in the past so that any real deadline replaces it. ver is 0 for
                    // none, 1 for basic and 2 for standard.
                    DateTime deadLine = new DateTime(2000, 1, 1);
                    int ver = 0;
                    string verStr = string.Empty;
                    // The level only rises, while the deadline is the latest over all entries,
                    // whatever their charge item. For example, a basic entry ending in 10 days and
                    // an unrecognized entry ending in 40 days give ver 1 and a deadline 40 days
                    // out.
                    for (int i = 0; i < getSubscribeListResponse.AppUserSubscribeList.Count; i++)
                    {
                        subscribeDeadLine = DataConvert.ToDateTime(getSubscribeListResponse.AppUserSubscribeList[i].Deadline);
                        chargeItemId = DataConvert.ToInt(getSubscribeListResponse.AppUserSubscribeList[i].ChargeItemId);
                        if (chargeItemId == PaipaiAppInfo.ChargeItemId)
                        {
                            if (ver < 1)
                            {
                                ver = 1;
                                verStr = "基础版";
                            }
                        }
                        else if (chargeItemId == PaipaiAppInfo.HighChargeItemId)
                        {
                            if (ver < 2)
                            {
                                ver = 2;
                                verStr = "标准版";
                            }
                        }
                        else if (chargeItemId == 4288)//允许04服务采集
                        {
                            // This item id is given the same level as HighChargeItemId.
                            if (ver < 2)
                            {
                                ver = 2;
                                verStr = "标准版";
                            }
                        }
                        if (subscribeDeadLine > deadLine)
                        {
                            deadLine = subscribeDeadLine;
                        }
                    }

                    # endregion

                    // When expired, the state becomes 0 and the version is written only if it is
                    // not below the stored one, so an expiry never lowers it. OrderDeadLine keeps
                    // its old value.
                    if (deadLine < NowTime)
                    {
                        shop.OrderState = 0;
                        if (ver >= shop.OrderVerNum)
                        {
                            shop.OrderVer =verStr;
                            shop.OrderVerNum = ver;
                        }
                    }
                    else
                    {
                        // Within three days of the deadline counts as about to expire. For
                        // example, 2.5 days left gives AboutToExpire, and 3.5 days gives Order.
                        if ((deadLine - NowTime).TotalDays <= 3)
                        {
                            shop.OrderState = (int)PlateformOrder.AboutToExpire;
                        }
                        else
                        {
                            shop.OrderState = (int)PlateformOrder.Order;
                        }

                        // In the active branch the deadline and version are always overwritten, so
                        // the version here can go down.
                        shop.OrderDeadLine = deadLine;//截至日期
                        shop.OrderVerNum = ver;
                        shop.OrderVer =verStr;
                    }
                }

                // Reached by every path that did not return early, including the not-subscribed
                // cases, so state 0 is stored too.
                _shopDataDao.InsertOrUpdateShop(shop);
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取拍拍网店" + shop.Username + "的订购信息失败", ex);
                // Exceptions return their message. The finally block still runs and logs errMes if
                // it was already set.
                return ex.Message;
            }
            finally
            {
                // Runs on every exit, including the early return after a null response.
                if (!string.IsNullOrEmpty(errMes))
                {
                    Log.WriteLog(errMes);
                }
            }

            return errMes;
        }



        /// <summary>
        /// 拍拍图片空间，按商家下载全部分类
        /// </summary>
        /// <param name="shopObj">平台网店实体</param> 
        private void DownloadPicCategory(object shopObj)
        {
            // Thread entry point; the shop comes in as object because it is passed through
            // Thread.Start.
            try
            {
                if (null == shopObj)
                {
                    return;
                }
                Sys_shop shop = shopObj as Sys_shop;

                # region 分类信息
                //获取拍拍图片空间分类
                Dictionary<string, Sys_pictureCategory> totalDirectorys = new Dictionary<string, Sys_pictureCategory>();
                try
                {
                    // The platform's list leaves out the root, so one is added, and top-level
                    // directories point to its id as their parent.
                    Sys_pictureCategory root = new Sys_pictureCategory();//添加根节点，拍拍接口返回结果中不包含根节点
                    root.Categoryid = "根目录";
                    root.Categoryname = "根目录";
                    root.Categoryparentid = "0";
                    root.Shopid = shop.Id;
                    root.Photospacetype = 2;//拍拍
                    // The dictionary is keyed by category id, so a repeated id overwrites the
                    // earlier entry instead of adding another.
                    totalDirectorys[root.Categoryid] = root;

                    //从根目录开始查
                    DownLoadPictureCategory("/", root.Categoryid, shop, ref totalDirectorys, 1);

                    //保存
                    IList<Sys_pictureCategory> pictureCategories = new List<Sys_pictureCategory>();
                    // Saved only after the whole tree has been walked.
                    foreach (KeyValuePair<string, Sys_pictureCategory> kv in totalDirectorys)
                    {
                        pictureCategories.Add(kv.Value);
                    }

                    //********** 保存到数据库 ***************
                    _shopDataDao.SavePictureCategory(pictureCategories, shop.Id);

                }
                catch (Exception ex)
                {
                    // Any exception from the walk, including the one thrown for unhandled error
                    // codes, ends the download here, and nothing is saved.
                    Log.WriteLog("获取拍拍图片空间分类信息失败," + ex);
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.Abort();
            }
        }


        /// <summary>
        /// 拍拍图片空间，下载图片分类
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string DownLoadPictureCategory(Sys_shop shop)
        {
            // Returns a message for a missing or non-Paipai shop. Otherwise it starts the download
            // and returns null at once, without waiting for the result.
            if (null == shop) return "网店不存在";
            if (shop.Sysid != (int)SysPlateform.Paipai)
            {
                return "本方法仅能用于拍拍网店";
            }
             
            System.Threading.Thread t = new System.Threading.Thread(DownloadPicCategory);
            // A background thread does not keep the process alive, so an exit can cut the download
            // short.
            t.IsBackground = true;
            t.Start(shop); 

            return null; 
        }


        /// <summary>
        /// 下载图片空间分类
        /// </summary>
        /// <param name="path"></param>
        /// <param name="categoryParentId"></param>
        /// <param name="shop"></param>
        /// <param name="totalDirectorys"></param>
        /// <param name="tryNum"></param>
        private void DownLoadPictureCategory(string path
            , string categoryParentId
            , Sys_shop shop
            , ref Dictionary<string, Sys_pictureCategory> totalDirectorys
            , int tryNum)
        {
            // Walks one directory level and recurses into children. Paths are built by appending
            // each id and a slash, so "/" with child "12" becomes "/12/".
            int sopId = shop.Id; 

            Album album = new Album();
            GetPaiPaiAlbumListRequest request = new GetPaiPaiAlbumListRequest();
            // Only pictures are listed; the existing comment notes that video is not supported.
            request.ContentType = 1;//1为图片,不支持视频
            request.Path = path;

            GetPaiPaiAlbumListResponse directoryResponse = album.GetPaiPaiAlbumList(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));

            if (!directoryResponse.IsError)
            {
                List<Directory> directorys = directoryResponse.Directorys;
                Directory directory = null;
                Sys_pictureCategory picCategory = null;
                if (null != directorys && directorys.Count > 0)
                {
                    for (int i = 0; i < directorys.Count; i++)
                    {
                        directory = directorys[i];
                        picCategory = new Sys_pictureCategory();
                        picCategory.Categoryid = directory.ID;
                        picCategory.Categoryname = directory.Name;
                        picCategory.Categoryparentid = categoryParentId;
                        picCategory.Shopid = sopId;
                        picCategory.Photospacetype = 2;//拍拍
                        // Each directory gets the caller's directory id as its parent, which links
                        // the flat dictionary into a tree.
                        totalDirectorys[directory.ID] = picCategory;

                        // Each child call starts with tryNum 1, so every level gets its own single
                        // retry.
                        if (DataConvert.ToInt(directory.SubDirNum) > 0)
                        {
                            //继续下一级
                            DownLoadPictureCategory(path + directory.ID + "/"
                                , directory.ID
                                , shop, ref totalDirectorys, 1);

                        }
                    }
                } 
            }
            else
            {
                // This code ends the current branch quietly, keeping everything collected so far.
                if (directoryResponse.ErrCode == "105")
                {
                    return;
                }
                else if (directoryResponse.ErrCode == "4100" && tryNum <= 1)
                {
                    // This error code is retried once; if it comes back, it is handled like
                    // any other error below.
                    tryNum++;
                    DownLoadPictureCategory(path, categoryParentId, shop, ref totalDirectorys, tryNum);
                }
                else
                {
                    string mes = "获取拍拍图片空间分类信息失败，" + directoryResponse.ErrMsg + "(" + directoryResponse.ErrCode + "),body(" + directoryResponse.Body + ")";
                    Log.WriteLog(mes);
                    // The exception passes up through every recursion level to
                    // DownloadPicCategory, where it is logged.
                    throw new Exception(mes);
                }
            }
        }
        /// <summary>
        /// 拍拍自定义分类
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public void DowndloadPaipaiShopSort(Sys_shop shop)
        {
            // Uses the unauthorized token, with the username converted to a number as the seller
            // id.
            Open.Paipai.Business.Shop spaipaiShop = new Open.Paipai.Business.Shop();
            ShopCategoryListRequest request = new ShopCategoryListRequest(
                DataConvert.ToLong(shop.Username )
                );
            ShopCategoryListResponse response = spaipaiShop.GetShopCategoryList(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
            if (null != response)
            {
                if (response.IsError)
                {
                    // Errors are logged and not thrown, so DownloadBaseData goes on to the next
                    // step.
                    Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常，(" + response.ErrCode + ")" + response.ErrMsg);
                }
                else
                {
                    List<ShopCategory> categoryList = response.ShopCategoryList;
                    // An empty list returns without calling SaveShopSort.
                    if (null == categoryList || categoryList.Count <= 0) return;

                    IList<Sys_shopSort> sysShopSortList = new List<Sys_shopSort>();
                    Sys_shopSort sysShopSort = null;
                    ShopCategory category = null;
                    for (int i = 0; i < categoryList.Count; i++)
                    {
                        category = categoryList[i];

                        // Every category is stored as level 1 with an empty Path and Parent. Its
                        // parent link is kept only as the numeric ParentId, and CategoryId is used
                        // for both Apikey and Keyinshop.
                        sysShopSort = new Sys_shopSort()
                        {
                            Apikey = category.CategoryId,
                            Isdelete = 0,
                            Isupload = 1,
                            Keyinshop = category.CategoryId,
                            Modifydate = DateTime.Now,
                            Parent = "",
                            Parentid = DataConvert.ToInt(category.ParentId),
                            Path = "",
                            Shopid = shop.Id,
                            Sortlevels = 1,
                            Sortname = category.Desc,
                            Synchstate = 1,
                            Uploadfailmsg = null
                        };

                        sysShopSortList.Add(sysShopSort);
                    }

                    //保存自定义分类到数据库
                    _shopDataDao.SaveShopSort(sysShopSortList, shop.Id);
                }
            }
            else
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常，接口返回空引用");
            }
        } 

        /// <summary>
        /// 拍拍运费模板
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public void DowndloadPaipaiShopShip(Sys_shop shop)
        {
            // Same pattern as the category download: unauthorized token, username as seller id,
            // errors logged only.
            Open.Paipai.Business.Shop spaipaiShop = new Open.Paipai.Business.Shop();
            FreightListRequest request = new FreightListRequest(
                DataConvert.ToLong( shop.Username )
                );

            FreightListResponse response = spaipaiShop.GetFreightList(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
            if (null != response)
            {
                if (response.IsError)
                {
                    Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的运费模板出现异常，(" + response.ErrCode + ")" + response.ErrMsg);
                }
                else
                {
                    List<Freight> freightList = response.FreightList;
                    // An empty list returns without calling SaveShopShip.
                    if (null == freightList || freightList.Count <= 0) return;

                    IList<Sys_shopShip> sysShopShipList = new List<Sys_shopShip>();
                    Sys_shopShip sysShopShip = null;
                    Freight freight = null;
                    for (int i = 0; i < freightList.Count; i++)
                    {
                        freight = freightList[i];

                        // FreightId becomes the stored key, and the description goes into Remark.
                        sysShopShip = new Sys_shopShip()
                        {
                            Keys = freight.FreightId,
                            Modifydate = DateTime.Now,
                            Name = freight.FreightName,
                            Remark = freight.Desc,
                            Shopid = shop.Id,
                            Synchstate = 1
                        };
                        sysShopShipList.Add(sysShopShip);
                    }

                    //保存运费模板到数据库
                    _shopDataDao.SaveShopShip(sysShopShipList, shop.Id);
                }
            }
            else
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的运费模板出现异常，接口返回空引用");
            }
        }

        

        #endregion
    }
}
