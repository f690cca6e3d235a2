/*
 * Drives the item edit form one item at a time, either a single item, a new item for a shop, or an
 * ordered list the user can step through with next and previous. The current id, the id list, the
 * shop, the selected tab and a per-item error message dictionary are shared state. ModifyItem,
 * ModifyItemListFact and CreateItem set them, and the view-facing handlers read them. Each load
 * sets _sysShop and nulls _itemPresenter before touching ItemPresenter, so that a
 * platform-specific presenter is built and started for the right shop. Ids saved successfully are
 * collected and reported through ItemEditComplete when the form closes or a new edit session
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Item.Register;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IPresenter;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.Dao.ByBaoBei;
using Renrafen.Tool.ComModule.Item.Service;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.Service.ByBaobei;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    public class ItemFormPresenter : CommonBasePresenter,IItemFormPresenter
    {
        /// <summary>
        /// Zero means no stored item, as after CreateItem or CloseView, and OnSaveItem only calls
        /// Update when this is positive.
        /// </summary>
        private int _itemId = 0;
        private Sys_shop _sysShop = null;
        /// <summary>
        /// Set by ShowTab and applied each time an item or a new-item form is loaded.
        /// </summary>
        private TabPageTypeEnum _tabPageType = TabPageTypeEnum.None;        
        /// <summary>
        /// Ordered ids used for next/previous navigation; null for a single-item edit or for a
        /// create.
        /// </summary>
        private IList<int> _modifyItemIdList = null;//需要维护的商品ID
        /// <summary>
        /// Filled by SetModifyItemId after each successful save, handed to ItemEditComplete and
        /// emptied by FireItemEditComplete.
        /// </summary>
        private IList<int> _sucModifyItemIdList = null;//已维护完成的商品id
        /// <summary>
        /// Keyed by item id; GetErrMsg passes the entry for the current item to the view, and an
        /// entry is removed once that item is saved or reported.
        /// </summary>
        private Dictionary<int, string> _itemErrMsgDic = null;//维护完成的商品是否完整
        private bool _isMAKEPACKAGE = false;//是否组合套装

        private IItemPresenter _itemPresenter = null;//商品维护
        private IItemFormService _itemFormService = null;
        private IItemFormView _itemFormView = null;

        #region "A-交给组件属性"

        /// <summary>
        /// 商品编辑窗体
        /// </summary>
        public IItemFormView ItemView
        {
            get { return _itemFormView; }
            set { _itemFormView = value; }
        }

        /// <summary>
        /// 商品编辑前置组件
        /// </summary>
        public IItemPresenter ItemPresenter
        {
            // Builds the presenter lazily on first access after it has been nulled; _sysShop must
            // already be set, because its Sysid is read without a null check.
            get
            {
                if (_itemPresenter == null)
                {
                    ItemEnum itemEnum;
                    // Sysid 7, 9 and 2 map to fixed presenters, and every other value is treated
                    // as Taobao or Tmall. For example, a shop with Istmall true uses Item_Tmall,
                    // unless ToolCode is "BATCHEDIT", in which case it uses Item_Taobao.
                    switch (_sysShop.Sysid)
                    {
                        case 7:
                            itemEnum = ItemEnum.Item_Ixvonex;
                            break;
                        case 9:
                            itemEnum = ItemEnum.Item_Jingdong;
                            break;
                        case 2:
                            itemEnum = ItemEnum.Item_Paipai;
                            break;
                        default://淘宝商城 同淘宝                            
                            if (DataConvert.ToBoolean(_sysShop.Istmall))
                            {
                                if (this.ToolCode == "BATCHEDIT")
                                {
                                    itemEnum = ItemEnum.Item_Taobao;
                                }
                                else
                                {
                                    itemEnum = ItemEnum.Item_Tmall;
                                }
                            }
                            else
                            {
                                itemEnum = ItemEnum.Item_Taobao;
                            }
                            break;
                    }
                    // The presenter is cached until the next item is loaded or created, which
                    // rebuilds it for that item's shop, tool code and combined-package flag.
                    _itemPresenter = ObjectGetter.GetPresenterByName<IItemPresenter>(itemEnum.ToString());
                    _itemPresenter.ToolCode = this.ToolCode;

                    // For an existing item, the item's system sort is looked up, and Start gets a
                    // third argument of true when IsCsProperty matches that sort; new items always
                    // use the two-argument Start.
                    if (_itemId > 0)
                    {
                        Sp_item selectItem = _itemFormService.GetSpItem(_itemId);
                        Sys_sysSort sort = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetSortById(selectItem.Syssortid);
                        bool isCSProperty = IsCsProperty(sort);
                       
                        
                        if (sort != null&&isCSProperty)
                        {
                            _itemPresenter.Start(_sysShop, _isMAKEPACKAGE,true);
                        }
                        else
                        {
                            _itemPresenter.Start(_sysShop, _isMAKEPACKAGE);
                        }
                        
                    }
                    else
                    {
                        _itemPresenter.Start(_sysShop, _isMAKEPACKAGE);
                    }
                }
                return _itemPresenter;
            }
            set { _itemPresenter = value; }
        }
        #endregion

        #region "B-维护ID相关逻辑"

        /// <summary>清空维护成功的商品ID</summary>
        private void ClearModifyItemId()
        {
            if (_sucModifyItemIdList != null)
            {
                _sucModifyItemIdList.Clear();
            }
        }

        /// <summary>清掉错误信息</summary>
        /// <param name="itemId">商品id</param>
        private void ClearErrMsg(int itemId)
        {
            if (_itemErrMsgDic == null)
            {
                return;
            }
            if (_itemErrMsgDic.ContainsKey(itemId))
            {
                _itemErrMsgDic.Remove(itemId);
            }
        }

        /// <summary>获取错误信息</summary>
        /// <param name="itemId">商品id</param>
        /// <returns></returns>
        private string GetErrMsg(int itemId)
        {
            if (_itemErrMsgDic == null)
            {
                return string.Empty;
            }
            else
            {
                if (_itemErrMsgDic.ContainsKey(itemId))
                {
                    return _itemErrMsgDic[itemId];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 设置错误信息
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="errMsg">错误信息</param>
        private void SetErrMsg(int itemId,string errMsg)
        {
            if (_itemErrMsgDic == null)
            {
                _itemErrMsgDic = new Dictionary<int, string>();
            }
            // The dictionary is created even when the input is rejected; ids of zero or less and
            // empty messages are ignored, and an existing entry for the id is overwritten.
            if (itemId <= 0 || string.IsNullOrEmpty(errMsg))
            {
                return;
            }             
            _itemErrMsgDic[itemId] = errMsg;            
        }

        /// <summary>
        /// 设置修改成功的商品id
        /// </summary>
        /// <param name="itemId"></param>
        private void SetModifyItemId(int itemId)
        {
            if (_sucModifyItemIdList == null)
            {
                _sucModifyItemIdList = new List<int>();
            }
            if (itemId <= 0)
            {
                return;
            }

            // Saving the same item twice keeps a single entry, and its error message is cleared
            // only on the first successful save.
            if (!_sucModifyItemIdList.Contains(itemId))
            {
                _sucModifyItemIdList.Add(itemId);
                ClearErrMsg(itemId);
            }                   
        }
        
        /// <summary>
        /// 获取维护列表后面的商品ID
        /// </summary>
        /// <returns></returns>
        private int GetNextItemId()
        {
            // Returns 0 as the "no next item" value, also when the current id is missing from the
            // list or is last. For example, with the list [5, 8, 12], current id 8 gives 12 and
            // current id 12 gives 0.
            if (_modifyItemIdList == null || _modifyItemIdList.Count <= 1 || _itemId <= 0)
            {
                return 0;
            }
            int index = _modifyItemIdList.IndexOf(_itemId);
            if (index < 0 || index == _modifyItemIdList.Count - 1)
            {
                return 0;
            }
            return _modifyItemIdList[index + 1];
        }

        /// <summary>
        /// 获取维护列表前面的商品ID
        /// </summary>
        /// <returns></returns>
        private int GetLastItemId()
        {
            if (_modifyItemIdList == null || _modifyItemIdList.Count <= 1 ||_itemId <= 0)
            {
                return 0;
            }
            int index = _modifyItemIdList.IndexOf(_itemId);
            // An index of 0 (first) or -1 (not found) both give 0; with [5, 8, 12] and current id
            // 8 the result is 5.
            if (index <= 0)
            {
                return 0;
            }
            return _modifyItemIdList[index - 1];
        }


        /// <summary>
        /// 判断是否有上一个、下一个
        /// </summary>
        /// <param name="enableNext"></param>
        /// <param name="enableLast"></param>
        private void GetNextAndLast(out Boolean enableNext, out Boolean enableLast)
        {
            enableNext = false;
            enableLast = false;
            // A list of one item, or no list at all, leaves both navigation buttons disabled.
            if (_modifyItemIdList == null || _modifyItemIdList.Count <= 1 || _itemId <= 0)
            {
                return;
            }
            int index = _modifyItemIdList.IndexOf(_itemId);
            if (index < 0)
                return;
            if (index == 0)//当前在第一个
            {
                enableNext = true;
                enableLast = false;
            }
            else if (index == _modifyItemIdList.Count - 1)//当前在最后一个
            {
                enableNext = false;
                enableLast = true;
            }
            else//中间
            {
                enableNext = true;
                enableLast = true;
            }
        }
        #endregion

        public ItemFormPresenter(IItemFormView itemFormView,IItemFormService itemFormService)
        {
            _itemFormView = itemFormView;
            // Gives the view a back-reference so its save, navigation and close actions reach this
            // presenter.
            _itemFormView.ItemFormPresenter = this;
            _itemFormService = itemFormService;            
            this.RegisterService(_itemFormService);
            _modifyItemIdList = null;
            _itemId = 0;
        }

        #region "C-公共方法"

        /// <summary>
        /// The list and id are reset before the view closes, and the completion event fires
        /// afterwards, so subscribers receive the saved ids after the form is gone.
        /// </summary>
        private void CloseView()
        {            
            _modifyItemIdList = null;
            _itemId = 0;
            ItemView.CloseView();
            FireItemEditComplete();
        }

        /// <summary>
        /// The event is raised only when at least one save succeeded; whether or not anyone
        /// subscribed, the error messages for those ids and the success list are then cleared.
        /// </summary>
        private void FireItemEditComplete()
        {
            if (ItemEditComplete != null)//触发发布产品成功，本地待发布中清掉该产品id
            {
                if (_sucModifyItemIdList != null && _sucModifyItemIdList.Count > 0)
                {
                    ItemEditComplete(_sucModifyItemIdList);
                }
            }
            if (_sucModifyItemIdList != null)
            {
                for (int i = 0; i < _sucModifyItemIdList.Count; i++)
                {
                    ClearErrMsg(_sucModifyItemIdList[i]);
                }
                _sucModifyItemIdList.Clear();
            }
        }


        /// <summary>
        /// 修改商品
        /// </summary>
        private void ModifyItem(Boolean enableNext,Boolean enableLast)
        {
            // The shop choices for editing come from systems 1 and 2, while CreateItem offers
            // every shop.
            IList<Sys_shop> shopList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new int[] { 1, 2 });
            Sp_item selectItem = _itemFormService.GetSpItem(_itemId);
            // If the item cannot be found, the form closes and any pending successful ids are
            // reported.
            if (selectItem == null)
            {
                CloseView();
                return;
            }
            //获取系统ID
            _sysShop = new Sys_shop();
            _sysShop.Id = selectItem.Shopid;
            _sysShop.Sysid = selectItem.Sysid;
            // The shop is reloaded by the item's shop id, and this is the value the presenter
            // getter uses.
            _sysShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(selectItem.Shopid);
            // Nulling here makes the next ItemPresenter access rebuild and start a presenter for
            // this item's shop.
            _itemPresenter = null;

            // Reading ItemPresenter here builds and starts the presenter before its view is
            // embedded, and any stored error message for the item is shown with it.
            ItemView.LoadView(this.ItemPresenter.ItemView, shopList, selectItem.Shopid, GetErrMsg(_itemId));
            if (_itemId > 0)
            {
                this.ItemPresenter.FillView(_itemId);
            }
            this.ItemPresenter.ShowTab(_tabPageType);//选中当前tab页
            ItemView.ShowView(enableNext,enableLast);
        }

        /// <summary>
        /// 商品维护列表
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="selectItemId"></param>
        private void ModifyItemListFact(IList<int> itemIdList, int selectItemId)
        {
            _modifyItemIdList = itemIdList;
            _itemId = selectItemId;
            Boolean enableNext,enableLast;

            // The button states follow the selected id's position in the list, computed before the
            // item is loaded.
            GetNextAndLast(out enableNext,out enableLast);

            ModifyItem(enableNext,enableLast);
        }

        #endregion

        #region "D-IItemFormPresenter"

        public event ItemEditCompleteEventHandle ItemEditComplete;

        /// <summary>
        /// 批量维护
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="itemErrMsgDic">商品ID、错误信息</param>
        /// <param name="selectItemId"></param>
        /// <param name="isMAKEPACKAGE"></param>
        public void ModifyItemList(IList<int> itemIdList, Dictionary<int, string> itemErrMsgDic,int selectItemId,bool isMAKEPACKAGE)
        {
            _isMAKEPACKAGE = isMAKEPACKAGE;

            // When a non-empty error dictionary is passed, old messages for every listed id are
            // dropped first and then replaced; when it is null or empty, earlier messages stay.
            if (itemErrMsgDic != null && itemErrMsgDic.Count > 0)
            {
                for (int i = 0; i < itemIdList.Count; i++)
                {
                    ClearErrMsg(itemIdList[i]);
                }
                foreach (KeyValuePair<int, string> keyPair in itemErrMsgDic)
                {
                    SetErrMsg(keyPair.Key, keyPair.Value);
                }
            }            
            // Reports successes from the previous session before the id list and current id are
            // replaced.
            FireItemEditComplete();
            ModifyItemListFact(itemIdList,selectItemId);

        }

        /// <summary>
        /// 修改单条
        /// </summary>
        /// <param name="itemId">商品ID</param>
        public void ModifyItem(int itemId)
        {
            // Reports earlier successes, then opens the item with navigation disabled, since no
            // list is kept.
            FireItemEditComplete();
            _modifyItemIdList = null;
            _itemId = itemId;
            ModifyItem(false, false);
        }
        
        /// <summary>
        /// 创建商品
        /// </summary>
        public void CreateItem(int shopId)
        {
            // The success list is emptied without raising ItemEditComplete.
            ClearModifyItemId();
            _modifyItemIdList = null;
            _itemId = 0;            
            // Every shop is offered here, unlike the system 1 and 2 subset used when editing.
            IList<Sys_shop> shopList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShops();//获取所有店铺
            //获取系统ID
            _sysShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            // Forces a fresh presenter for the chosen shop; with _itemId at 0 it is started
            // without the sort check and FillView is not called.
            _itemPresenter = null;
            ItemView.LoadView(this.ItemPresenter.ItemView, shopList, shopId,string.Empty);            
            this.ItemPresenter.ShowTab(_tabPageType);//选中当前tab页
            ItemView.ShowView(false , false);
        }
        #endregion

        #region "E-交给视图的接口方法"

        /// <summary>
        /// 保存并继续
        /// </summary>
        public void OnSaveItem(Boolean moveNext)
        {
            Boolean isSuccess = false;
            // With _itemId at 0 no update runs, isSuccess stays false, and the form is simply
            // shown again.
            if (_itemId > 0)
            {
                isSuccess = this.ItemPresenter.Update(_itemId);
                
            }
            if (isSuccess)
            {
                SetModifyItemId(_itemId);//成功则添加到待发布列表中       
                if(!moveNext)
                {
                    CloseView();
                }
                else
                {
                    // When saving with move-next on the last item, or on an item not in a list, a
                    // message is shown and the form closes.
                    int nextItemId = GetNextItemId();
                    if (nextItemId <= 0)
                    {
                        XtraMessageBox.Show("当前已是最后一条商品。单击【确定】后将关闭商品编辑窗体");
                        CloseView();
                    }
                    else
                    {
                        // Loads the next item through the same path as a list open, which rebuilds
                        // the presenter and recomputes the buttons.
                        ModifyItemListFact(_modifyItemIdList, nextItemId);
                    }
                }
            }
            else
            {
                // On a failed save the form stays open on the same item with its navigation
                // buttons refreshed.
                Boolean enableNext, enableLast;
                GetNextAndLast(out enableNext, out enableLast);
                ItemView.ShowView(enableNext, enableLast);
            }
        }

        /// <summary>
        /// 显示下一个
        /// </summary>
        public void OnViewNext()
        {
            // Moves without saving; the item is reloaded from the service, so edits on the current
            // item are not persisted by this call.
            int nextItemId = GetNextItemId();
            if (nextItemId <= 0)
            {
                XtraMessageBox.Show("当前已是最后一条商品");
                return;
            }
            ModifyItemListFact(_modifyItemIdList, nextItemId);
        }

        /// <summary>
        /// 显示上一个
        /// </summary>
        public void OnViewLast()
        {
            int lastItemId = GetLastItemId();
            if (lastItemId <= 0)
            {
                XtraMessageBox.Show("当前已是第一条商品");
                return;
            }
            ModifyItemListFact(_modifyItemIdList, lastItemId);
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        public void OnClose()
        {
            CloseView();
        }
        #endregion

        #region "F-ItemPresenterContainer中设置要显示的tabPage"
        /// <summary>
        /// 选中页签
        /// </summary>
        /// <param name="tabPageType"></param>
        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            // Only stored here; it takes effect on the next load.
            _tabPageType = tabPageType;
        }
        #endregion

        /// <summary>
        /// 判断分类是否属于特定类目
        /// </summary>
        /// <param name="syssort"></param>
        /// <returns></returns>
        private Boolean IsCsProperty(Sys_sysSort syssort)
        {
            if (syssort == null)
                return false;
            // The setting holds groups separated by '|', and only the text before the first ',' in
            // each group is used. Groups with an empty first part are skipped, so an empty setting
            // never matches.
            string csSortNamesString = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "CSSortNames", string.Empty);
            string[] csSortGroupString = csSortNamesString.Split('|');
            foreach (var item in csSortGroupString)
            {
                string[] csSortName = item.Split(',');
                if (csSortName.Length > 0 && !string.IsNullOrEmpty(csSortName[0]))
                {
                    // Matches when "Path>>Name" starts with the configured text; for example, a
                    // sort with Path "A" and Name "B" gives "A>>B", which matches the setting
                    // "A>>B,x|C".
                    if((syssort.Path + ">>" + syssort.Name).IndexOf(csSortName[0]) == 0)
                    { return true; }
                }
            }

            return false;
        }
    }
}
