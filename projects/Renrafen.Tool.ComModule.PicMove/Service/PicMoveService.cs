/*
 * Lists the picture spaces and categories a shop can move description images into, then moves
 * items' description images there on background threads. Start passes the items to PicMove on a
 * new thread. PicMove resolves an IPicMoveBaseService, saves the chosen space and category to user
 * config, and keeps up to three MoveItemContentPic workers running at a time, one item each.
 * Workers share this instance's counters, moved-photo list and urgent-error flag, and report
 * through PicMoveChanged and ProgressChanged. PicMoveEnded is raised once the workers drain,
 * unless StopMove has cleared the running flag first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.PicMove.IDao;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Open.Yp.Response;
using Open.Zcm;
using System.Threading;

namespace Renrafen.Tool.ComModule.PicMove.Service
{
    class PicMoveService : CommonBaseService, IPicMoveService
    {
        #region 已刷新图片分类的店铺列表

        /// <summary>
        /// 已刷新图片分类的店铺列表
        /// </summary>
        private static IList<int> _shopPicSortDownload = null;

        #endregion

        #region 锁

        /// <summary>
        /// Static, so one lock object serves every instance; it guards the worker counter changed
        /// by IntialThread, AddThread and RemoveThread.
        /// </summary>
        static private Object _lockObj = new Object();

        #endregion

        #region 刷新商品搬家信息列表委托,事件

        /// <summary>
        /// Raised twice per item by MoveItemContentPic: once with the Moving state before the move,
        /// then with the entity the move service returns. An extra call follows if the move throws.
        /// </summary>
        public event PicMoveChanged PicMoveChanged;
        private delegate void FirePicMoveChangedDelegate(PicMoveItemViewEntity picMoveItem);

        #endregion

        #region 图片搬家完成委托,事件

        /// <summary>
        /// Raised by PicMove with the final success and failure counts and any urgent error, only
        /// if the run was still flagged as running when the workers drained.
        /// </summary>
        public event PicMoveEnded PicMoveEnded;
        private delegate void FirePicMoveEndedDelegate(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo);

        #endregion

        #region 刷新进度委托,事件

        /// <summary>
        /// Receives the number of items finished so far and a summary text; raised from each
        /// worker's finally block while the run is active.
        /// </summary>
        public event CheckProgressChanged ProgressChanged;
        private delegate void SetCurrentProgressDel(int curValue, string curTaskInfo);

        #endregion

        #region 内部成员

        /// <summary>
        /// Running flag: PicMove sets it when a run begins; StopMove and the end of PicMove clear
        /// it. While it is false, the dispatch loop stops starting workers and workers stop
        /// reporting progress.
        /// </summary>
        private Boolean _inExc = false;

        /// <summary>
        /// 图片搬家接口
        /// </summary>
        private IPicMoveBaseService _picMoveBaseService = null;


        /// <summary>
        /// Supplies item rows and contents; the constructor also registers it with the base
        /// service.
        /// </summary>
        private IPicMoveDao _picMoveDao = null;

        /// <summary>
        /// One list shared by every worker of a run and passed by ref to the move service, so
        /// entries added while moving one item are visible to the others; PicMove replaces it at
        /// the start of each run.
        /// </summary>
        private List<Bean> _movedPhotos = new List<Bean>();
        /// <summary>
        /// Count of finished items, reset by Start and raised in each worker's finally block to
        /// drive the progress text.
        /// </summary>
        private Int32 _curIndex = 0;

        /// <summary>
        /// Set by a worker when the move service reports an urgent error; the dispatch loop in
        /// PicMove then stops starting new items, and the flag and text go out with PicMoveEnded.
        /// </summary>
        private bool _urgentErrOccor = false;
        private string _urgentErrInfo = string.Empty;

        /// <summary>
        /// Per-run tallies, reset in PicMove; an item counts as a success only when its state is
        /// AllSuccess.
        /// </summary>
        private Int32 _successCount = 0;
        private Int32 _errorCount = 0;

        /// <summary>
        /// Run settings and resolved move service, stored on the instance so worker threads, which
        /// receive only the item pair, can reach them.
        /// </summary>
        private PicMoveViewEntity _picMoveEntity = null;
        private IPicMoveBaseService _service = null;

        /// <summary>
        /// Number of items passed to Start, used only in the progress text.
        /// </summary>
        private Int32 _totalCount = 0;

        #endregion

        #region 获取图片搬家业务接口

        /// <summary>
        /// Returns the service set through SetPicMoveService when one is present, in which case the
        /// enum argument plays no part. Otherwise it looks up a service registered under the enum
        /// member's name, e.g. "PicMove_TaobaoSpace".
        /// </summary>
        public IPicMoveBaseService GetPicMoveService(PicMoveViewEntity.PicSpaceTypeEnum picMoveBaseServiceEnum)
        {
            if (_picMoveBaseService == null)
            {
                return ObjectGetter.GetServiceByName<IPicMoveBaseService>(picMoveBaseServiceEnum.ToString());
            }
            else
            {
                return _picMoveBaseService;
            }
        }

        #endregion

        #region 设置图片搬家业务接口

        /// <summary>
        /// Lets a caller supply the move service directly; GetPicMoveService then returns it for
        /// every space type.
        /// </summary>
        public void SetPicMoveService(IPicMoveBaseService picMoveBaseService)
        {
            _picMoveBaseService = picMoveBaseService;
        }

        #endregion

        #region 构造

        /// <summary>
        /// The category-refresh list is static, so it is created only when it does not exist yet.
        /// Later instances keep the shops already refreshed.
        /// </summary>
        public PicMoveService(IPicMoveDao picMoveDao)
        {
            _picMoveDao = picMoveDao;

            this.RegisterDao(_picMoveDao);
            if (_shopPicSortDownload == null)
            {
                _shopPicSortDownload = new List<int>();
            }
        }

        #endregion

        #region 获取图片空间

        /// <summary>
        /// Returns the target spaces as name/value pairs, where the value is the space enum's
        /// integer as a string. With picSpace 0 the list depends on the shop type: Taobao gets
        /// three entries, an unrecognised shop type gets Yupoo and Zcm. With a non-zero picSpace
        /// only Yupoo or Zcm is matched, giving one entry; any other value gives an empty list.
        /// </summary>
        public IList<Bean> GetPicSpaceTypes(int sysId, int picSpace)
        {
            IList<Bean> spaceTypes = new List<Bean>();
            // Zero means no space was chosen yet, so every space valid for the shop type is
            // offered.
            if (picSpace == 0)
            {
                if (sysId == (int)EnumSysIds.ShopTypeEnum.拍拍)
                {
                    picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace;
                    spaceTypes.Add(new Bean("拍拍相册", "" + picSpace));
                }
                else if (sysId == (int)EnumSysIds.ShopTypeEnum.京东)
                {
                    picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.PicMove_JingDongSpace;
                    spaceTypes.Add(new Bean("京东相册", "" + picSpace));
                }
                else if (sysId == (int)EnumSysIds.ShopTypeEnum.淘宝)
                {
                    picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace;
                    spaceTypes.Add(new Bean("淘宝图片空间", "" + picSpace));

                    picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace;
                    spaceTypes.Add(new Bean("又拍图片空间", "" + picSpace));

                    picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace;
                    spaceTypes.Add(new Bean("招财猫图片空间", "" + picSpace));
                }
                else if (sysId == (int)EnumSysIds.ShopTypeEnum.阿里巴巴)
                {
                    picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.PicMove_AlibbSpace;
                    spaceTypes.Add(new Bean("阿里巴巴相册", "" + picSpace));
                }
                else
                {
                    picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace;
                    spaceTypes.Add(new Bean("又拍图片空间", "" + picSpace));

                    picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace;
                    spaceTypes.Add(new Bean("招财猫图片空间", "" + picSpace));
                }
            }
            else
            {
                if (picSpace == (int)PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace)
                {
                    spaceTypes.Add(new Bean("又拍图片空间", "" + picSpace));
                }
                else if (picSpace == (int)PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace)
                {
                    spaceTypes.Add(new Bean("招财猫图片空间", "" + picSpace));
                }
            }
            return spaceTypes;
        }

        #endregion

        #region 获取商品
        /// <summary>
        /// Builds one Waiting row per item the dao returns, with zero counts and the edit and
        /// remove texts filled in. A null or empty id list, or a null dao result, yields an empty
        /// list rather than null.
        /// </summary>
        public IList<PicMoveItemViewEntity> GetPicMoveItems(IList<int> itemIds)
        {
            IList<PicMoveItemViewEntity> picMoveItemList = new List<PicMoveItemViewEntity>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return picMoveItemList;
            }

            IList<Sp_item> itemList = _picMoveDao.GetItemList(itemIds);
            if (itemList == null)
            {
                return picMoveItemList;
            }

            for (int curIndex = 0; curIndex < itemList.Count; curIndex++)
            {
                PicMoveItemViewEntity picMoveItemViewEntity = new PicMoveItemViewEntity();
                picMoveItemViewEntity.ItemId = itemList[curIndex].Id;
                picMoveItemViewEntity.ItemName = itemList[curIndex].Name;
                picMoveItemViewEntity.ModifyText = "编辑";
                picMoveItemViewEntity.MovedMsg = string.Empty;
                picMoveItemViewEntity.MoveState = PicMoveItemViewEntity.MoveStateEnum.Waiting;
                picMoveItemViewEntity.RegainMoveText = string.Empty;
                picMoveItemViewEntity.RemoveText = "移除";
                picMoveItemViewEntity.SuccessMoveCount = 0;
                picMoveItemViewEntity.FailedMoveCount = 0;

                picMoveItemList.Add(picMoveItemViewEntity);
            }
            return picMoveItemList;
        }
        #endregion

        #region 获取图片空间分类

        /// <summary>
        /// 设置京东图片空间默认分类
        /// </summary>
        /// <param name="viewEntity"></param>
        private void AddJingDongDefaultSpaceSort(PicSpaceInfoViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            if (viewEntity.PicCategories == null)
            {
                viewEntity.PicCategories = new List<Bean>();
            }

            // Adds the root folder only when no categories were loaded. GetJingDongSpaceInfo and
            // GetAlibbSpaceInfo call it only when the shop has no categories, so there it always
            // adds the root entry.
            if ((viewEntity.PicCategories.Count <= 0))
            {
                Bean cat = new Bean();
                cat.Name = "根目录";
                cat.Value = "根目录";
                viewEntity.PicCategories.Add(cat);
            }
        }
        /// <summary>
        /// Unlike the JingDong helper, this adds the root folder even when categories are already
        /// present. GetPaipaiSpaceInfo relies on that to put the root entry before a category tree
        /// that lacks one.
        /// </summary>
        private void AddPaipaiDefaultSpaceSort(PicSpaceInfoViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            if (viewEntity.PicCategories == null)
            {
                viewEntity.PicCategories = new List<Bean>();
            }

            Bean cat = new Bean();
            cat.Name = "根目录";
            cat.Value = "根目录";
            viewEntity.PicCategories.Add(cat);
        }

        /// <summary>
        /// 获得指定的子分类
        /// </summary>
        /// <param name="listCat"></param>
        /// <returns></returns>
        private IList<Sys_pictureCategory> GetChildCatByParentCatId(IList<Sys_pictureCategory> listCat, string categoryParentId)
        {
            // Linear scan keeping categories whose parent id equals the given id exactly, in list
            // order; a null or empty list gives an empty result.
            IList<Sys_pictureCategory> retList = new List<Sys_pictureCategory>();
            if (listCat == null || listCat.Count <= 0)
            {
                return retList;
            }

            for (int i = 0; i < listCat.Count; i++)
            {
                if (listCat[i].Categoryparentid == categoryParentId)
                {
                    retList.Add(listCat[i]);
                }
            }

            return retList;
        }

        /// <summary>
        /// Builds the indent shown before a nested category name. Levels 1 or lower give "└"; each
        /// level above 1 prepends three spaces. For example, 2 gives three spaces then "└", and 3
        /// gives six spaces then "└".
        /// </summary>
        private string GetLevelsChar(int levels)
        {
            if ((levels - 1) <= 0)
            {
                return "└";
            }
            else
            {
                if (levels == 1)
                {
                    return " " + GetLevelsChar(levels - 1);
                }
                else
                {
                    return "   " + GetLevelsChar(levels - 1);
                }
            }
        }

        /// <summary>
        /// 设置分类信息
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="listCat"></param>
        /// <param name="categoryParentId"></param>
        /// <param name="levels"></param>
        private void SetPicSpaceInfo(PicSpaceInfoViewEntity viewEntity, IList<Sys_pictureCategory> listCat, string categoryParentId, int levels)
        {
            // Adds the categories as a depth-first flat list, so each category is followed at once
            // by its descendants. Children of parent "0" are added without a prefix, and deeper
            // ones get GetLevelsChar(levels). Starting at levels 1, a child of a top category gets
            // level 2, i.e. three spaces and "└". With a root id other than "0", as
            // GetAlibbSpaceInfo passes, top categories get the level-1 prefix "└".
            if (viewEntity == null || viewEntity.PicCategories == null)
            {
                return;
            }

            IList<Sys_pictureCategory> listChildCat = GetChildCatByParentCatId(listCat, categoryParentId);
            for (int i = 0; i < listChildCat.Count; i++)
            {
                if (categoryParentId == "0")
                {
                    viewEntity.PicCategories.Add(new Bean(listChildCat[i].Categoryname, listChildCat[i].Categoryid));
                }
                else
                {
                    viewEntity.PicCategories.Add(new Bean(GetLevelsChar(levels) + listChildCat[i].Categoryname, listChildCat[i].Categoryid));
                }

                // Recurses with the child's id as the new parent, going one level deeper;
                // recursion stops at a category that no entry names as parent.
                SetPicSpaceInfo(viewEntity, listCat, listChildCat[i].Categoryid, levels + 1);
            }
        }

        /// <summary>
        /// 获得淘宝图片空间实体
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private PicSpaceInfoViewEntity GetTaobaoSpaceInfo(int shopId)
        {
            // The returned entity is usable even on early returns: for an invalid or unknown shop
            // it still holds the default category and introduction text.
            PicSpaceInfoViewEntity viewEntity = new PicSpaceInfoViewEntity();
            viewEntity.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace;
            viewEntity.PicCategories = new List<Bean>();
            // Taobao always offers "默认分类" with value "0" first; real categories follow it.
            viewEntity.PicCategories.Add(new Bean("默认分类", "0"));
            viewEntity.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到淘宝图片空间中,同时把图片链接地址替换成淘宝图片空间地址。";
            viewEntity.CanBuyNewSpace = string.Empty;
            viewEntity.SpaceUsedInfo = string.Empty;

            if (shopId <= 0)
            {
                return viewEntity;
            }

            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return viewEntity;
            }

            // The static list makes the remote refresh happen only the first time a shop's
            // categories are requested; later calls read the locally stored categories. The list
            // is shared across space types, so a shop refreshed here is not refreshed again by the
            // JingDong, Ixvonex or Paipai paths.
            if (!_shopPicSortDownload.Contains(shopId))
            {
                // Taobao refreshes only the picture categories, while the other shop types refresh
                // the shop's base data.
                ToolServer.ShopData.RefreshPictureCategory(shopId);

                _shopPicSortDownload.Add(shopId);
            }

            //设置图片分类
            IList<Sys_pictureCategory> listCat = ToolServer.ShopData.GetPictureCategoryList(shopId);
            if (listCat == null || listCat.Count <= 0)
            {
                return viewEntity;
            }

            // Taobao categories hang off root parent "0", so top categories follow the default
            // entry with no prefix.
            SetPicSpaceInfo(viewEntity, listCat, "0", 1);

            return viewEntity;
        }

        /// <summary>
        /// 获得京东图片空间实体
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private PicSpaceInfoViewEntity GetJingDongSpaceInfo(int shopId)
        {
            PicSpaceInfoViewEntity viewEntity = new PicSpaceInfoViewEntity();
            viewEntity.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_JingDongSpace;
            viewEntity.PicCategories = new List<Bean>();
            viewEntity.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到京东相册中,同时把图片链接地址替换成京东相册地址。";
            viewEntity.CanBuyNewSpace = string.Empty;
            viewEntity.SpaceUsedInfo = string.Empty;

            if (shopId <= 0)
            {
                return viewEntity;
            }

            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return viewEntity;
            }

            // Same refresh-once rule as the Taobao path, keyed by the same static shop list.
            if (!_shopPicSortDownload.Contains(shopId))
            {
                ToolServer.ShopData.RefreshShopBaseData(shopId);
                _shopPicSortDownload.Add(shopId);
            }

            //设置图片分类
            IList<Sys_pictureCategory> listCat = ToolServer.ShopData.GetPictureCategoryList(shopId);
            if (listCat == null || listCat.Count <= 0)
            {
                AddJingDongDefaultSpaceSort(viewEntity);
                return viewEntity;
            }

            // Same root id "0" as Taobao; with categories present, no root folder is added.
            SetPicSpaceInfo(viewEntity, listCat, "0", 1);

            return viewEntity;
        }

        /// <summary>
        /// 获得阿里图片空间实体
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private PicSpaceInfoViewEntity GetAlibbSpaceInfo(int shopId)
        {
            PicSpaceInfoViewEntity viewEntity = new PicSpaceInfoViewEntity();
            viewEntity.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_AlibbSpace;
            viewEntity.PicCategories = new List<Bean>();
            viewEntity.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到阿里相册中,同时把图片链接地址替换成阿里相册地址。";
            viewEntity.CanBuyNewSpace = string.Empty;
            viewEntity.SpaceUsedInfo = string.Empty;

            if (shopId <= 0)
            {
                return viewEntity;
            }

            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return viewEntity;
            }

            if (!_shopPicSortDownload.Contains(shopId))
            {
                ToolServer.ShopData.RefreshShopBaseData(shopId);
                _shopPicSortDownload.Add(shopId);
            }

            //设置图片分类
            IList<Sys_pictureCategory> listCat = ToolServer.ShopData.GetPictureCategoryList(shopId);
            if (listCat == null || listCat.Count <= 0)
            {
                // Ixvonex reuses the JingDong default, which adds the root folder only when there
                // are no categories yet.
                AddJingDongDefaultSpaceSort(viewEntity);
                return viewEntity;
            }

            // Ixvonex categories use an empty parent id for the root, not "0" as the other shops
            // do.
            SetPicSpaceInfo(viewEntity, listCat, "", 1);

            return viewEntity;
        }

        /// <summary>
        /// 获得拍拍图片空间实体
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private PicSpaceInfoViewEntity GetPaipaiSpaceInfo(int shopId)
        {
            PicSpaceInfoViewEntity viewEntity = new PicSpaceInfoViewEntity();
            viewEntity.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace;
            viewEntity.PicCategories = new List<Bean>();
            viewEntity.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到拍拍相册中,同时把图片链接地址替换成拍拍相册地址。";
            viewEntity.CanBuyNewSpace = string.Empty;
            viewEntity.SpaceUsedInfo = string.Empty;

            if (shopId <= 0)
            {
                return viewEntity;
            }

            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return viewEntity;
            }

            if (!_shopPicSortDownload.Contains(shopId))
            {
                ToolServer.ShopData.RefreshShopBaseData(shopId);
                _shopPicSortDownload.Add(shopId);
            }

            //设置图片分类
            IList<Sys_pictureCategory> listCat = ToolServer.ShopData.GetPictureCategoryList(shopId);
            if (listCat == null || listCat.Count <= 0)
            {
                AddPaipaiDefaultSpaceSort(viewEntity);
                return viewEntity;
            }

            // Scans for a category literally named "根目录"; if none exists, a synthetic root entry
            // is added first so the list always starts with a root.
            bool isNewFlag = false;
            for (int i = 0; i < listCat.Count; i++)
            {
                if (listCat[i].Categoryname == "根目录")
                {
                    isNewFlag = true;
                    break;
                }
            }

            if (!isNewFlag)
            {
                AddPaipaiDefaultSpaceSort(viewEntity);
            }

            // The tree is built after the optional root entry, so the synthetic root stays first.
            SetPicSpaceInfo(viewEntity, listCat, "0", 1);

            return viewEntity;
        }

        /// <summary>
        /// 获得又拍图片空间实体
        /// </summary>
        /// <returns></returns>
        private PicSpaceInfoViewEntity GetYupooPicSpaceInfo()
        {
            // Lists the albums from the Yupoo service as name/id pairs. With no albums, a single
            // placeholder is returned whose Value is fixed text rather than an album id.
            PicSpaceInfoViewEntity viewEntity = new PicSpaceInfoViewEntity();
            viewEntity.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace;
            viewEntity.PicCategories = new List<Bean>();

            List<Album> albums = Renrafen.ToolBox.Tool.ToolServer.Youp.YpAlbumsGetList();
            if (albums != null && albums.Count > 0)
            {
                for (int i = 0; i < albums.Count; i++)
                {
                    Bean cat = new Bean();
                    cat.Name = albums[i].Title;
                    cat.Value = albums[i].Id;

                    viewEntity.PicCategories.Add(cat);
                }
            }
            else
            {
                Bean cat = new Bean();
                cat.Name = "您未登陆，不能获取相册";
                cat.Value = "又拍未登陆";
                viewEntity.PicCategories.Add(cat);
            }
            viewEntity.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到又拍图片空间中,同时把图片链接地址替换成又拍图片空间地址。";
            viewEntity.SpaceUsedInfo = string.Empty;
            viewEntity.CanBuyNewSpace = string.Empty;

            return viewEntity;
        }

        /// <summary>
        /// 获得招财猫图片空间实体
        /// </summary>
        /// <returns></returns>
        private PicSpaceInfoViewEntity GetZcmPicSpaceInfo()
        {
            // Same shape as the Yupoo method, using Zcm directories with their display text as
            // name and full path as value. An empty or null result gives a single login
            // placeholder.
            PicSpaceInfoViewEntity viewEntity = new PicSpaceInfoViewEntity();
            viewEntity.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace;
            viewEntity.PicCategories = new List<Bean>();

            IList<Dir> dirs = ZcmService.GetPicDirs();
            if (dirs != null && dirs.Count > 0)
            {
                foreach (Dir dir in dirs)
                {
                    Bean cat = new Bean();
                    cat.Name = dir.ShowText;
                    cat.Value = dir.FullPath;

                    viewEntity.PicCategories.Add(cat);
                }
            }
            else
            {
                Bean cat = new Bean();
                cat.Name = "您未登陆，不能获取相册";
                cat.Value = "招财猫未登陆";
                viewEntity.PicCategories.Add(cat);
            }
            viewEntity.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到招财猫图片空间中,同时把图片链接地址替换成招财猫图片空间地址。";
            viewEntity.SpaceUsedInfo = string.Empty;
            viewEntity.CanBuyNewSpace = string.Empty;

            return viewEntity;
        }

        /// <summary>
        /// Dispatches on the space type. Only the shop-based spaces use shopId; Yupoo and Zcm
        /// ignore it. Any value not matched explicitly, Zcm included, falls through to the Zcm
        /// branch.
        /// </summary>
        public PicSpaceInfoViewEntity GetPicCategoryInfo(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType, int shopId)
        {
            if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace)
            {
                return GetTaobaoSpaceInfo(shopId);
            }
            else if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace)
            {
                return GetPaipaiSpaceInfo(shopId);
            }
            else if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_JingDongSpace)
            {
                return GetJingDongSpaceInfo(shopId);
            }
            else if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace)
            {
                return GetYupooPicSpaceInfo();
            }
            else if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_AlibbSpace)
            {
                return GetAlibbSpaceInfo(shopId);
            }
            else
            {
                return GetZcmPicSpaceInfo();
            }
        }
        #endregion

        #region 图片搬家

        /// <summary>
        /// 图片搬家线程数
        /// </summary>
        private Int32 _threadCount = 0;

        /// <summary>
        /// 获取线程数
        /// </summary>
        private int ThreadCount
        {
            get
            {
                return _threadCount;
            }
        }

        /// <summary>
        /// 初始化线程数
        /// </summary>
        private void IntialThread()
        {
            // Reset before each run's dispatch loop so the counter starts from zero.
            lock (_lockObj)
            {
                _threadCount = 0;
            }
        }

        /// <summary>
        /// 增加线程数
        /// </summary>
        private void AddThread()
        {
            // Called by each worker at its own start, not by the dispatcher, so the count rises
            // only once the new thread is running.
            lock (_lockObj)
            {
                _threadCount++;
            }
        }

        /// <summary>
        /// 移除线程数
        /// </summary>
        private void RemoveThread()
        {
            // Clamped at zero so an extra call cannot make the counter negative, which would let
            // the dispatch and drain loops see a wrong count.
            lock (_lockObj)
            {
                _threadCount--;
                if (_threadCount < 0)
                {
                    _threadCount = 0;
                }
            }
        }

        #region 开始搬家

        /// <summary>
        /// Resets the progress counter and total on the calling thread, then returns at once; the
        /// run itself happens on a background thread. itemIdToNames is read for Count here, so it
        /// must not be null.
        /// </summary>
        public void Start(IDictionary<int, string> itemIdToNames, PicMoveViewEntity picMoveEntity)
        {
            _curIndex = 0;
            _totalCount = itemIdToNames.Count;

            PicMoveInfo picMoveInfo = new PicMoveInfo();
            picMoveInfo.itemIdToNames = itemIdToNames;
            picMoveInfo.picMoveEntity = picMoveEntity;

            // A background thread does not keep the process alive if the application exits
            // mid-run.
            Thread Th = new Thread(PicMove);
            Th.IsBackground = true;
            Th.Start(picMoveInfo);
        }

        #endregion

        #region 停止搬家

        /// <summary>
        /// Only clears the running flag. Workers already started finish their item, no new items
        /// are dispatched, and PicMoveEnded is not raised for this run.
        /// </summary>
        public void StopMove()
        {
            _inExc = false;
        }

        #endregion

        /// <summary>
        /// 获得商品的系统ID
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Int32 GetSysId(Int32 itemId, out Int32 shopId)
        {
            // Reads the item's shop type and shop id from the dao. When the item is not found,
            // shopId is 0 and the Taobao shop type is returned.
            shopId = 0;

            IList<int> itemIds = new List<int>();
            itemIds.Add(itemId);

            IList<Sp_item> picMoveItems = _picMoveDao.GetItemList(itemIds);
            if (picMoveItems == null || picMoveItems.Count <= 0)
            {
                return (int)EnumSysIds.ShopTypeEnum.淘宝;
            }

            shopId = picMoveItems[0].Shopid;

            return picMoveItems[0].Sysid;
        }

        #region 线程方法

        /// <summary>
        /// 设置刷新当前进度
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="curTaskInfo"></param>
        private void SetCurrentProgressSafe(Int32 curValue, string curTaskInfo)
        {
            // Runs the handler through InvokeLabel's Invoke when it reports InvokeRequired, so a
            // worker's progress reaches the handler on that label's thread; otherwise the handler
            // is called directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SetCurrentProgressDel d = new SetCurrentProgressDel(SetCurrentProgress);
                ToolServer.InvokeLabel.Invoke(d, new object[] { curValue, curTaskInfo });
            }
            else
            {
                SetCurrentProgress(curValue, curTaskInfo);
            }
        }

        private void SetCurrentProgress(Int32 curValue, string curTaskInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(curValue, curTaskInfo);
            }
        }

        /// <summary>
        /// Worker body for one item. obj must be the KeyValuePair of item id and name that PicMove
        /// passes to Thread.Start. It tallies the outcome into the shared counters and always
        /// decrements the worker count in finally, which PicMove's drain loop waits on.
        /// </summary>
        private void MoveItemContentPic(Object obj)
        {
            AddThread();

            try
            {
                // An unboxing failure here is caught by the outer catch and only logged; the
                // finally block still counts the item and releases the worker slot.
                KeyValuePair<Int32, string> item = (KeyValuePair<Int32, string>)obj;
                // Without a resolved service or run settings the item is skipped silently, though
                // finally still reports progress.
                if (_service != null && _picMoveEntity != null)
                {
                    if (_movedPhotos == null)
                    {
                        _movedPhotos = new List<Bean>();
                    }

                    PicMoveItemViewEntity viewEntity = new PicMoveItemViewEntity();
                    try
                    {
                        viewEntity.ItemId = item.Key;
                        viewEntity.ItemName = item.Value;
                        viewEntity.MovedMsg = string.Empty;
                        viewEntity.ModifyText = "编辑";
                        viewEntity.MoveState = PicMoveItemViewEntity.MoveStateEnum.Moving;
                        viewEntity.RegainMoveText = "";
                        viewEntity.RemoveText = "移除";
                        viewEntity.SuccessMoveCount = 0;
                        viewEntity.FailedMoveCount = 0;

                        // The first event shows the item as Moving before the potentially long
                        // move call.
                        FirePicMoveChangedThreadSafe(viewEntity);
                        //图片搬家
                        viewEntity = _service.PicMove(item, _picMoveEntity, ref _movedPhotos);
                        FirePicMoveChangedThreadSafe(viewEntity);

                        // A null result or any state other than AllSuccess counts as a failure.
                        if ((viewEntity != null) && viewEntity.MoveState == PicMoveItemViewEntity.MoveStateEnum.AllSuccess)
                        {
                            _successCount++;
                        }
                        else
                        {
                            _errorCount++;

                            // Only failed items can raise the urgent flag; the error text of the
                            // last such item wins.
                            if (viewEntity != null && viewEntity.UrgentErrOccor)
                            {
                                _urgentErrOccor = true;
                                _urgentErrInfo = viewEntity.UrgentErrInfo;
                            }
                        }
                    }
                    catch
                    {
                        // An exception from the move service marks the item PartialFailed with
                        // "出现异常错误" and shows the "重新搬家" action, so the row offers a retry.
                        _errorCount++;
                        viewEntity.ItemId = item.Key;
                        viewEntity.ItemName = item.Value;
                        viewEntity.MovedMsg = "出现异常错误";
                        viewEntity.ModifyText = "编辑";
                        viewEntity.MoveState = PicMoveItemViewEntity.MoveStateEnum.PartialFailed;
                        viewEntity.RegainMoveText = "重新搬家";
                        viewEntity.RemoveText = "移除";
                        viewEntity.SuccessMoveCount = 0;
                        viewEntity.FailedMoveCount = 0;
                        FirePicMoveChangedThreadSafe(viewEntity);
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog("图片搬家失败", ex);
                }
                catch
                {
                }
            }
            finally
            {
                // Progress is reported only while the run is active, so after StopMove the
                // remaining workers finish without updating progress.
                if (InExc)
                {
                    _curIndex++;
                    // Example: total 10 with 4 finished gives "共 10 条商品,已搬家 4 条，剩余 6条!".
                    string strCurTaskInfo = "共 " + _totalCount + " 条商品,已搬家 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!";
                    SetCurrentProgressSafe(_curIndex, strCurTaskInfo);
                }
                // Must happen on every path, or the drain loop in PicMove would keep waiting for a
                // worker that has ended.
                RemoveThread();
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 图片搬家
        /// </summary>
        private void PicMove(object picMoveInfo)
        {
            // Dispatcher thread body. It resets per-run state, saves the chosen space, starts
            // workers under a limit of three, waits for them, then raises PicMoveEnded.
            PicMoveInfo picMoveInformation = picMoveInfo as PicMoveInfo;
            IDictionary<int, string> itemIds = picMoveInformation.itemIdToNames;
            // Set before the empty check, so an empty item list returns while the flag is still
            // set and no end event is raised.
            _inExc = true;

            try
            {
                if (itemIds == null || itemIds.Count <= 0)
                {
                    return;
                }

                // The run state lives in instance fields shared with every worker, so it is reset
                // here before any worker starts.
                _picMoveEntity = picMoveInformation.picMoveEntity;
                _movedPhotos = new List<Bean>();
                _urgentErrOccor = false;
                _urgentErrInfo = string.Empty;
                _successCount = 0;
                _errorCount = 0;
                // Resolved once per run; every worker uses this one service instance, which also
                // receives this service's ToolCode.
                _service = GetPicMoveService(_picMoveEntity.PhotoSpaceType);
                _service.ToolCode = this.ToolCode;
                Int32 shopId = 1;

                Int32 itemId = 0;
                // Only the first entry's key is needed, to find the shop whose config gets the
                // chosen space.
                foreach (KeyValuePair<Int32, string> item in itemIds)
                {
                    itemId = item.Key;
                    break;
                }
                // The returned value is what is used below, both as the shop id for lookup and in
                // the config key "shop_<id>"; the space type is saved as its enum integer and the
                // category as PicCategoryId.
                itemId = _picMoveDao.GetItemShopId(itemId, out shopId);
                if (itemId > 0)
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(itemId);
                    if (shop != null)
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceType", "shop_" + itemId, ((int)_picMoveEntity.PhotoSpaceType).ToString());
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "shop_" + itemId, _picMoveEntity.PicCategoryId);
                    }
                }

                IntialThread();
                // At most three items are moved at the same time.
                Int32 maxThreadCount = 3;
                foreach (KeyValuePair<Int32, string> item in itemIds)
                {
                    // Polls every second for a free slot, giving up the wait early if the run is
                    // stopped or an urgent error occurs.
                    while (this.ThreadCount >= maxThreadCount && this.InExc && !_urgentErrOccor)
                    {
                        Thread.Sleep(1000);
                    }

                    // Items left when the run stops or an urgent error occurs are never
                    // dispatched, and they are counted neither as success nor as failure.
                    if (!this.InExc || _urgentErrOccor)
                    {
                        break;
                    }

                    Thread th = new Thread(MoveItemContentPic);
                    th.IsBackground = true;
                    th.Start(item);
                }

                // Workers increment the counter themselves, so this pause gives the last started
                // threads time to register before the drain loop reads a zero count.
                Thread.Sleep(1000);

                // Waits until every started worker has passed its finally block.
                while (this.ThreadCount > 0)
                {
                    Thread.Sleep(1000);
                }

                // Clearing the flag before raising the event means InExc already reads false
                // inside PicMoveEnded handlers; a stopped run skips the event.
                if (this.InExc)
                {
                    _inExc = false;
                    FirePicMoveEndedThreadSafe(_successCount, _errorCount, _urgentErrOccor, _urgentErrInfo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

                if (this.InExc)
                {
                    _inExc = false;
                    FirePicMoveEndedThreadSafe(_successCount, _errorCount, _urgentErrOccor, _urgentErrInfo);
                }
            }
            finally
            {
                // The thread is aborted only when InvokeLabel reports InvokeRequired, i.e. when
                // this runs off that label's thread.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        #endregion

        #region 图片搬家监控
        /// <summary>
        /// 判断是否在搬家中
        /// </summary>
        public Boolean InExc
        {
            // True from the start of PicMove until StopMove or the end of the run.
            get
            {
                return _inExc;
            }
        }

        #region 刷新搬家进度

        private void FirePicMoveEnded(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo)
        {
            if (PicMoveEnded != null)
            {
                PicMoveEnded(successCount, failCount, urgentErrOccor, urgentErrInfo);
            }
        }

        /// <summary>
        /// Marshals the end event like the progress event. Exceptions from handlers are logged, not
        /// rethrown, so a failing handler does not end the mover thread.
        /// </summary>
        private void FirePicMoveEndedThreadSafe(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo)
        {
            try
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    FirePicMoveEndedDelegate d = new FirePicMoveEndedDelegate(FirePicMoveEnded);
                    ToolServer.InvokeLabel.Invoke(d, new object[] { successCount, failCount, urgentErrOccor, urgentErrInfo });
                }
                else
                {
                    FirePicMoveEnded(successCount, failCount, urgentErrOccor, urgentErrInfo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        #endregion

        #region 刷新商品搬家明细列表

        private void FireProgressChanged(PicMoveItemViewEntity picMoveItem)
        {
            if (PicMoveChanged != null)
            {
                PicMoveChanged(picMoveItem);
            }
        }

        /// <summary>
        /// Same marshalling and logging as the end event, for the per-item row update; called from
        /// worker threads.
        /// </summary>
        private void FirePicMoveChangedThreadSafe(PicMoveItemViewEntity picMoveItem)
        {
            try
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    FirePicMoveChangedDelegate d = new FirePicMoveChangedDelegate(FireProgressChanged);
                    ToolServer.InvokeLabel.Invoke(d, new object[] { picMoveItem });
                }
                else
                {
                    FireProgressChanged(picMoveItem);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        #endregion

        #endregion

        #endregion

        #region 商品相关

        #region 获得商品搬家明细

        /// <summary>
        /// 根据商品ID列表，获得商品列表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public IList<Sp_item> GetItemList(IList<Int32> itemIds)
        {
            // Pass-through to the dao; no filtering or null handling is added here.
            IList<Sp_item> itemList = _picMoveDao.GetItemList(itemIds);
            return itemList;
        }

        /// <summary>
        /// 根据商品ID，获得商品内容
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetItemContent(Int32 itemId)
        {
            Sp_itemContent itemContent = _picMoveDao.GetItemContent(itemId);
            return itemContent;
        }
        #endregion

        #endregion
    }
}
