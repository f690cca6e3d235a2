// Renrafen.Tool.ComModule.PicMove.Presenter.PicMovePresenter: the picture move dialog's presenter (missing from the part), written from IPicMovePresenter, the view and the service (as the data-package tool's own picture move presenter does it).
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.Common;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.PicMove.IView;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.PicMove.Presenter
{
    internal class PicMovePresenter : CommonBasePresenter, IPicMovePresenter
    {
        private IPicMoveService _picMoveService;
        private IPicMoveView _picMoveView;
        private int _sysId = 1;
        private int _shopId;

        public PicMovePresenter(IPicMoveService picMoveService)
        {
            _picMoveService = picMoveService;
            _picMoveService.PicMoveChanged += PicMoveService_PicMoveChanged;
            _picMoveService.PicMoveEnded += PicMoveService_PicMoveEnded;
            _picMoveService.ProgressChanged += PicMoveService_ProgressChanged;
            RegisterService(_picMoveService);
        }

        public event PhotoMoveFinished PhotoMoveFinished;

        private IPicMoveView PicMoveView
        {
            get
            {
                if (_picMoveView == null)
                {
                    _picMoveView = ObjectGetter.GetView<IPicMoveView>();
                    _picMoveView.PicMovePresenter = this;
                    _picMoveView.PhotoMoveFinished += () => { if (PhotoMoveFinished != null) PhotoMoveFinished(); };
                }
                return _picMoveView;
            }
        }

        private void PicMoveService_PicMoveChanged(PicMoveItemViewEntity picMoveItem)
        {
            if (picMoveItem != null)
            {
                PicMoveView.RefreshMoveInfo(picMoveItem);
            }
        }

        private void PicMoveService_PicMoveEnded(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo)
        {
            string message = "图片搬家完成，搬家成功" + successCount + "件，失败" + failCount + "件";
            if (urgentErrOccor && !string.IsNullOrEmpty(urgentErrInfo))
            {
                message += "，" + urgentErrInfo;
            }
            PicMoveView.ShowMovedInfo(failCount <= 0, message, string.Empty);
        }

        private void PicMoveService_ProgressChanged(int moveCount, string moveProgressInfo)
        {
            PicMoveView.SetCurrentProgress(moveCount, moveProgressInfo);
        }

        /// <summary>
        /// 商品描述中能搬到该空间的图片数
        /// </summary>
        public int GetItemsPics(IList<int> itemIds, PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            int picCounts = 0;
            foreach (KeyValuePair<int, string> item in GetDicItemIdAndCount(itemIds, picSpaceType, false))
            {
                picCounts += DataConvert.ToInt(item.Value);
            }
            return picCounts;
        }

        /// <summary>
        /// 要搬图片的商品 -> 能搬到该空间的图片数
        /// </summary>
        public Dictionary<int, string> GetDicItemIdAndCount(IList<int> itemIds, PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            return GetDicItemIdAndCount(itemIds, picSpaceType, true);
        }

        private Dictionary<int, string> GetDicItemIdAndCount(IList<int> itemIds, PicMoveViewEntity.PicSpaceTypeEnum picSpaceType, bool onlyNeedMove)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return dic;
            }
            IList<Sp_item> list = _picMoveService.GetItemList(itemIds);
            if (list == null || list.Count <= 0)
            {
                return dic;
            }
            Sys_shop shop = ToolServer.ShopData.GetShopById(list[0].Shopid);
            foreach (Sp_item item in list)
            {
                Sp_itemContent spItemContent = _picMoveService.GetItemContent(item.Id);
                if (spItemContent != null && !string.IsNullOrEmpty(spItemContent.Content)
                    && (!onlyNeedMove || CheckItemContentPic.NeedMovePhoto(spItemContent.Content, shop)))
                {
                    dic[item.Id] = CheckItemContentPic.GetPhotoNumWhichCanMove(spItemContent.Content, picSpaceType, shop, false).ToString();
                }
            }
            return dic;
        }

        /// <summary>
        /// 打开图片搬家：网店可用的图片空间（上次所选的空间和分类），商品列表
        /// </summary>
        public void MoveItemsPics(IList<int> itemIds, int picSpace)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            _sysId = _picMoveService.GetSysId(itemIds[0], out _shopId);
            IList<Bean> list = _picMoveService.GetPicSpaceTypes(_sysId, picSpace);
            PicMoveView.InitailView(list);
            if (list != null && list.Count > 0)
            {
                string spaceType = ToolServer.ConfigData.GetUserConfig("AppConfig", "SpaceType", "shop_" + _shopId, string.Empty);
                bool used = _shopId > 0 && ((List<Bean>)list).Exists(b => b.Value == spaceType);
                PicMoveView.SetSelectedSpaceType((PicMoveViewEntity.PicSpaceTypeEnum)DataConvert.ToInt(used ? spaceType : list[0].Value), _sysId);
                string spaceCategory = _shopId > 0 ? ToolServer.ConfigData.GetUserConfig("AppConfig", "SpaceCategary", "shop_" + _shopId, string.Empty) : string.Empty;
                if (_sysId == 2 && string.IsNullOrEmpty(spaceCategory))
                {
                    spaceCategory = "根目录";
                }
                PicMoveView.SetSelectedSpaceCategary(spaceCategory);
            }
            PicMoveView.ShowPicMoveItems(_picMoveService.GetPicMoveItems(itemIds));
            PicMoveView.ShowDialogView();
        }

        public void OnModifyItem(int itemId)
        {
            // 商品编辑窗口属于使用本模块的工具（商品模块在本模块之上），这里没有可打开的编辑窗口
        }

        public void OnMoveItemsPics(IDictionary<int, string> itemIdToNames, PicMoveViewEntity picMoveEntity)
        {
            PicMoveView.InitialView(string.Empty, itemIdToNames.Count, 0);
            _picMoveService.Start(itemIdToNames, picMoveEntity);
            PicMoveView.StartMoving();
        }

        public void OnRemoveItem(int itemId)
        {
            PicMoveView.RemovePicMoveItem(itemId);
        }

        public void OnRefreshPicCategories(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            if (_shopId > 0)
            {
                ToolServer.ShopData.RefreshPictureCategory(_shopId);
            }
            PicMoveView.SetPicCategoryInfo(_picMoveService.GetPicCategoryInfo(picSpaceType, _shopId));
        }

        public void OnSelectedPicSpaceType(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            PicMoveView.SetPicCategoryInfo(_picMoveService.GetPicCategoryInfo(picSpaceType, _shopId));
        }

        public void OnBuyMorePicSpace(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
        }

        public void StopMove()
        {
            _picMoveService.StopMove();
        }

        /// <summary>
        /// 新建相册分类：本模块的图片空间不提供新建
        /// </summary>
        public bool CrtCategory(string categoryName, out string PathId)
        {
            PathId = string.Empty;
            return false;
        }

        public void Dispose()
        {
            if (_picMoveView != null)
            {
                _picMoveView.DisposeImg();
            }
        }
    }
}
