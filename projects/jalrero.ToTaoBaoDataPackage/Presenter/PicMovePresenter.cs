/*
 * Runs the picture-move dialog. It fills PicMoveView with the picture-space types and categories
 * for the selected items' shop, starts the move through IPicMoveService and relays the service's
 * progress, per-item and completion events back to the view. The service is created lazily and its
 * three events are subscribed at that point. StopMove unsubscribes them, stops the service and
 * drops it, so the next access builds a fresh one. MoveItemsPics has to run before the category
 * methods, because it sets _sysId and _shopId, which they read.
 */
using System;
using System.Collections.Generic;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.IService;
using jalrero.ToTaoBaoDataPackage.View;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.ToTaoBaoDataPackage.Common;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace jalrero.ToTaoBaoDataPackage.Presenter
{
    public class PicMovePresenter : IPicMovePresenter, IPresenterBase
    {
        private PicMoveViewEntity.PicSpaceTypeEnum _picSpaceType;
        private PicMoveView _picMoveView;
        private IPicMoveService _picMoveService;
        /// <summary>
        /// MoveItemsPics replaces both with values from the first selected item; a _shopId of 0
        /// selects the default settings there and skips the shop refresh in OnRefreshPicCategories.
        /// </summary>
        private int _sysId = 1;
        private int _shopId;
        private IItemFormPresenter _itemFormPresenter;
        public PicMovePresenter()
        {
            _sysId = 1;
            _shopId = 0;
        }

        public PicMoveView PicMoveView
        {
            get 
            {
                if (_picMoveView == null)
                {
                    _picMoveView = new PicMoveView();
                    _picMoveView.PicMovePresenter = this;
                }
                return _picMoveView;
            }
            // The setter bypasses lazy creation, so an assigned view does not get PicMovePresenter
            // set here.
            set { _picMoveView = value; }
        }

        private IPicMoveService PicMoveService
        {
            get
            {
                if (_picMoveService == null)
                {
                    _picMoveService = ObjectGetter.GetService<IPicMoveService>();
                    // Subscribing only when the instance is created keeps each handler attached
                    // once per service instance.
                    _picMoveService.PicMoveChanged += new PicMoveChanged(_picMoveService_PicMoveChanged);
                    _picMoveService.PicMoveEnded += new PicMoveEnded(_picMoveService_PicMoveEnded);
                    _picMoveService.ProgressChanged += new CheckProgressChanged(MoveService_ProgressChangedEventHandler);
                }
                return _picMoveService;
            }
        }
        private IItemFormPresenter ItemFormPresenter
        {
            get
            {
                if (_itemFormPresenter == null)
                {
                    _itemFormPresenter = ObjectGetter.GetPresenter<IItemFormPresenter>();
                }
                return _itemFormPresenter;
            }
        }
        private void _picMoveService_PicMoveChanged(PicMoveItemViewEntity picMoveItem)
        {
            if (picMoveItem == null)
            {
                return;
            }
            PicMoveView.RefreshMoveInfo(picMoveItem);
        }
        private void _picMoveService_PicMoveEnded(int successCount,int failCount,bool urgentErrOccor,string urgentErrInfo)
        {
            // Nothing fills this in the method, so the view always receives an empty extra
            // message.
            string vipFormatErrMsg = string.Empty;
            string message = "图片搬家完成，搬家成功" + successCount + "件，失败" + failCount + "件";
            
            // A failCount of zero or less reports success with true; for example 8 moved and 2
            // failed passes false with a message counting 8 and 2.
            if (failCount <= 0)
            {
                PicMoveView.ShowMovedInfo(true, message,vipFormatErrMsg);
            }
            else
            {
                PicMoveView.ShowMovedInfo(false, message, vipFormatErrMsg);
            }
            // The urgent error is shown only when it is flagged and non-empty; the view then
            // switches with SelectWeibo, and a browser page opens only if the text contains both
            // phrases checked below.
            if (urgentErrOccor && !string.IsNullOrEmpty(urgentErrInfo))
            {
                XtraMessageBox.Show(urgentErrInfo, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                PicMoveView.SelectWeibo();
                if (urgentErrInfo.IndexOf("拍拍相册") >= 0 && urgentErrInfo.IndexOf("文件夹") >= 0)
                {
                    UrlUtil.OpenUrlUseDefaultBrowser("http://ext.paipai.com/album/photomanage");
                }
            }
            // Statistics are uploaded after every completion, with the total as success plus
            // failure; the case above sends 10, 8 and 2.
            ToolServer.RenrafenData.UploadFunDataNum("PicMove", "图片搬家数量", successCount + failCount, successCount,failCount, DateTime.Now);
        }
        //获得搬家商品图片数
        public int GetItemsPics(IList<int> itemIds, PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            int picCounts = 0;
            if (itemIds == null || itemIds.Count <= 0)
            {
                return 0;
            }
            IList<Sp_item> list = PicMoveService.GetItemList(itemIds);
            // The shop comes from the first returned item and is used for every item, so all items
            // are counted against that one shop.
            Sys_shop shop = ShopData.GetShopById(list[0].Shopid);
            Sp_itemContent spItemContent  = null;
            foreach (Sp_item item in list)
            {
                spItemContent = PicMoveService.GetItemContent(item.Id);
                // Items with no content record or empty content add nothing to the total.
                if (spItemContent != null && !string.IsNullOrEmpty(spItemContent.Content))
                {
                    string content = spItemContent.Content;
                    picCounts += CheckItemContentPic.GetPhotoNumWhichCanMove(content, picSpaceType, shop, false);
                }
            }
            return picCounts;
        }
        /// <summary>
        /// Maps each item id to its movable picture count, stored as a string. An entry is made
        /// only for items that have content and for which NeedMovePhoto is true. For example, three
        /// items where one has empty content, one needs no move and one has 4 movable pictures give
        /// a single entry with the value "4". Null or empty input returns an empty dictionary.
        /// </summary>
        public Dictionary<int, string> GetDicItemIdAndCount(IList<int> itemIds, PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            Dictionary<int, string> dicItemId = new Dictionary<int, string>();
            int count = 0;
            if (itemIds == null || itemIds.Count <= 0)
            {
                return dic;
            }
            IList<Sp_item> list = PicMoveService.GetItemList(itemIds);
            Sys_shop shop = ShopData.GetShopById(list[0].Shopid);
            Sp_itemContent spItemContent = null;
            foreach (Sp_item item in list)
            {
                spItemContent = PicMoveService.GetItemContent(item.Id);
                if (spItemContent != null && !string.IsNullOrEmpty(spItemContent.Content))
                {
                    string content = spItemContent.Content;
                    bool needMove = CheckItemContentPic.NeedMovePhoto(content, shop);
                    if (needMove)
                    {
                        count = CheckItemContentPic.GetPhotoNumWhichCanMove(content, picSpaceType, shop, false);
                        // The indexer write means a repeated item id overwrites the earlier count
                        // instead of throwing.
                        dicItemId[item.Id] = count.ToString();
                    }
                }
            }
            if (dicItemId.Count > 0)
            {
                foreach (KeyValuePair<int, string> kvp in dicItemId)
                {
                    dic[kvp.Key] = kvp.Value;
                }
            }
            return dic;
        }
        public void MoveItemsPics(IList<int> itemIds,int picSpace)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            // System and shop ids are read from the first item only and kept in fields for later
            // category calls; the other items are not consulted.
            _sysId = PicMoveService.GetSysId(itemIds[0],out _shopId);
            IList<Bean> list = PicMoveService.GetPicSpaceTypes(_sysId, picSpace);
            // The view is initialized before the null check, so it also receives a null or empty
            // list; in that case no space type or category is preselected.
            PicMoveView.InitailView(list);
            if (list != null && list.Count > 0)
            {
                //店铺则按店铺商品每次图片搬家的类型
                //如果当前没有选择的店铺则按默认

                if (_shopId > 0)
                {
                    // The saved space type is stored per shop under "shop_" plus the id, e.g.
                    // "shop_15". It is reused only if it still matches a Value in the list;
                    // otherwise the first entry is chosen.
                    string spaceType = ConfigData.GetUserConfig("AppConfig", "SpaceType", "shop_" + _shopId, string.Empty);
                    bool b = false;
                    foreach (Bean picSpaceType in list)
                    {
                        if (picSpaceType.Value == spaceType)
                        {
                            b = true;
                            break;
                        }
                    }
                    if (b)
                    {
                        PicMoveView.SetSelectedSpaceType((PicMoveViewEntity.PicSpaceTypeEnum)DataConvert.ToInt(spaceType), _sysId);
                    }
                    else
                    {
                        PicMoveView.SetSelectedSpaceType((PicMoveViewEntity.PicSpaceTypeEnum)DataConvert.ToInt(list[0].Value), _sysId);
                    }

                    string spaceCategory = "0";
                    // For system 2 a missing saved category falls back to the root directory name;
                    // other systems use the saved value as is, empty if none was stored.
                    if (_sysId == 2)//拍拍
                    {
                        string spaceCategory1 = ConfigData.GetUserConfig("AppConfig", "SpaceCategary", "shop_" + _shopId, "");
                        if (!string.IsNullOrEmpty(spaceCategory1))
                        {
                            spaceCategory = spaceCategory1;
                        }
                        else
                        {
                            spaceCategory = "根目录";
                        }
                    }
                    else
                    {
                        spaceCategory = ConfigData.GetUserConfig("AppConfig", "SpaceCategary", "shop_" + _shopId, "");
                    }

                    PicMoveView.SetSelectedSpaceCategary(spaceCategory);

                }
                else
                {
                    // Without a shop, the category is "0", or the root directory name for system
                    // 2, and the first space type is preselected.
                    string spaceCategory = "0";
                    if (_sysId == 2)
                    {
                        spaceCategory = "根目录";
                    }
                    PicMoveView.SetSelectedSpaceType((PicMoveViewEntity.PicSpaceTypeEnum)DataConvert.ToInt(list[0]), _sysId);
                    PicMoveView.SetSelectedSpaceCategary(spaceCategory);
                }
            }
            IList<PicMoveItemViewEntity> itemIdToName = PicMoveService.GetPicMoveItems(itemIds);
            PicMoveView.ShowPicMoveItems(itemIdToName);
            PicMoveView.ShowDialogView();
        }
        public void OnRemoveItem(int itemId)
        {
            PicMoveView.RemovePicMoveItem(itemId);
        }
        public void OnModifyItem(int itemId)
        {
            ItemFormPresenter.ShowTab(Renrafen.Tool.ComModule.Item.ViewEntity.TabPageTypeEnum.Item);
            ItemFormPresenter.ModifyItem(itemId);
        }
        public void OnMoveItemsPics(IDictionary<int, string> itemIdToNames,PicMoveViewEntity picMoveEntity)
        {
            // Progress is reset with the item count as the total before the service starts.
            PicMoveView.InitialView("", itemIdToNames.Count, 0);
            PicMoveService.Start(itemIdToNames,picMoveEntity);
            PicMoveView.StartMoving();
        }
        public void OnSelectedPicSpaceType(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            // Category info depends on both the chosen space type and the shop id set by
            // MoveItemsPics.
            PicSpaceInfoViewEntity picSpaceEntity = PicMoveService.GetPicCategoryInfo(picSpaceType, _shopId);
            PicMoveView.SetPicCategoryInfo(picSpaceEntity);
            _picSpaceType = picSpaceType;
        }
        public void OnRefreshPicCategories(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            // Shop base data is refreshed only for a real shop, and the category info below is
            // read after that refresh.
            if(_shopId > 0) 
            {
                ShopData.RefreshShopBaseData(_shopId);
            }
            
            PicSpaceInfoViewEntity picSpaceEntity = PicMoveService.GetPicCategoryInfo(picSpaceType, _shopId);
            PicMoveView.SetPicCategoryInfo(picSpaceEntity);
        }
        public void OnBuyMorePicSpace(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            // Only this one space type opens a purchase page; for any other type the call does
            // nothing.
            if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.百度空间)
            {
                string url = "http://www.shop-service.example/pay.aspx";
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }
        public void StopMove()
        {
            // Checking the field rather than the property avoids creating a service just to stop
            // it. New delegate instances still remove the handlers, because delegates compare
            // equal by target and method.
            if (_picMoveService != null)
            {
                PicMoveService.PicMoveChanged -= new PicMoveChanged(_picMoveService_PicMoveChanged);
                PicMoveService.PicMoveEnded -= new PicMoveEnded(_picMoveService_PicMoveEnded);
                PicMoveService.ProgressChanged -= new CheckProgressChanged(MoveService_ProgressChangedEventHandler);

                _picMoveService.StopMove();
                // Clearing the field makes the next PicMoveService access create and subscribe a
                // new service.
                _picMoveService = null;
            }
        }

        public bool CrtCategory(string categoryName,out string PathId)
        {
            bool result = false;
            PathId = "";
            return result;
        }
        public void Dispose()
        {
            PicMoveView.DisposeImg();
        }
        private delegate void FirePhotoMoveFinishedDel();
        private void FirePhotoMoveFinishedSafe()
        {
            //此方法主要用于线程间的Invoke操作
            if (ToolServer.InvokeLabel.InvokeRequired)//检查调用方是否需要编组对控件方法的调用
            {
                FirePhotoMoveFinishedDel d = new FirePhotoMoveFinishedDel(PhotoMoveFinish);
                ToolServer.InvokeLabel.Invoke(d);
            }
            else
            {
                PhotoMoveFinish();
            }
        }
        private void PhotoMoveFinish()
        {
            if (PhotoMoveFinished != null)
            {
                PhotoMoveFinished();
            }
        }
        public event PhotoMoveFinished PhotoMoveFinished;
        private void MoveService_ProgressChangedEventHandler(int moveCount, string moveProgressInfo)
        {
            this.PicMoveView.SetCurrentProgress(moveCount, moveProgressInfo);
        }

        public bool VerifyUserNameAndToken(string weiboUsername, string weiboToken)
        {
            return _picMoveService.VerifyUserNameAndToken( weiboUsername, weiboToken);
        }

        public string GetUserTokenFromCode(string code)
        {
            // A null or empty code returns null without calling the service.
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }
            return _picMoveService.GetTokenToCode(code);
        }
    }
}
