/*
 * Drives the JingDong item editor. The constructor links the view back to this presenter and
 * registers the item service, and Start stores the shop and builds the view with the description
 * panel in it. Sub-presenters for the description, description editing, sell properties, main
 * pictures and checks are created through ObjectGetter the first time their property is read, and
 * the view's panels are filled from them. Insert and Update both store the form's data as a test
 * item and run the JingDong check on it. If the check returns messages, the test item is deleted
 * and the errors are shown; only a check with no messages goes on to the real save.
 */
using System.Windows.Forms;

using Renrafen.Check.Business;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    /// <summary>
    /// 商品核心展示层，用于控制商品的显示，创建和修改等
    /// </summary>
    public class ItemJingDongPresenter
        : CommonBasePresenter, IItemJingDongPresenter
    {
        /// <summary>
        /// Set once by the constructor; every view call in this class goes through this field.
        /// </summary>
        private IItemJingDongView _itemJingDongView = null;
        /// <summary>
        /// Injected service that loads items, saves them and manages their test copies; the
        /// constructor registers it with the base presenter.
        /// </summary>
        private IItemJingDongService _itemJingDongService = null;
        /// <summary>
        /// These backing fields start null, and the matching properties fill them on first read.
        /// </summary>
        private ICheckJingDongService _checkJingDongService = null;
        private IDescPresenter _descPresenter = null;
        private IEditDescPresenter _editDescPresenter = null;
        private ISellPropertyJingDongPresenter _sellPropertyJingDongPresenter = null;
        private IMainPicUpdatePresenter _mainPicUpdatePresenter = null;

        /// <summary>
        /// The shop the item belongs to. Start sets it, and Insert copies it onto the entity before
        /// the test item is created.
        /// </summary>
        private Sys_shop _sysShop;
        public Sys_shop SysShop
        {
            get
            {
                return _sysShop;
            }
            set
            {
                _sysShop = value;
            }
        }

        public ICheckJingDongService CheckJingDongService
        {
            get
            {
                if (_checkJingDongService == null)
                {
                    // The cast requires the service object to also implement ICommonServiceBase.
                    // It receives this presenter's ToolCode once, at creation.
                    _checkJingDongService = ObjectGetter.GetService<ICheckJingDongService>();
                    ((ICommonServiceBase)_checkJingDongService).ToolCode = ToolCode;
                }
                return _checkJingDongService;
            }
            set { _checkJingDongService = value; }
        }

        public IDescPresenter DescPresenter
        {
            get
            {
                if (_descPresenter == null)
                {
                    // Created once and given the current ToolCode; Start loads its DescView into
                    // the item view.
                    _descPresenter = ObjectGetter.GetPresenter<IDescPresenter>();
                    ((ICommonPresenterBase)_descPresenter).ToolCode = ToolCode;
                }
                return _descPresenter;
            }
            set { _descPresenter = value; }
        }

        public IEditDescPresenter EditDescPresenter
        {

            get
            {
                if (_editDescPresenter == null)
                {
                    // Created on first use and given the current ToolCode; OnEditDesc subscribes
                    // to its EditComplete event.
                    _editDescPresenter = ObjectGetter.GetPresenter<IEditDescPresenter>();
                    ((ICommonPresenterBase)_editDescPresenter).ToolCode = ToolCode;
                }
                return _editDescPresenter;
            }
            set { _editDescPresenter = value; }
        }
        /// <summary>
        /// 销售属性Presenter
        /// </summary>
        public ISellPropertyJingDongPresenter SellPropertyJingDongPresenter
        {
            get
            {
                if (_sellPropertyJingDongPresenter == null)
                {
                    // Unlike the description presenters, this one gets no ToolCode here.
                    _sellPropertyJingDongPresenter = ObjectGetter.GetPresenter<ISellPropertyJingDongPresenter>();
                }
                return _sellPropertyJingDongPresenter;
            }
        }

        public IMainPicUpdatePresenter MainPicUpdatePresenter
        {
            get
            {
                if (_mainPicUpdatePresenter == null)
                {
                    // ToolCode for this presenter is set in LoadMainPicUpdateView, not here.
                    _mainPicUpdatePresenter = ObjectGetter.GetPresenter<IMainPicUpdatePresenter>();
                }
                return _mainPicUpdatePresenter;
            }
        }

        public ItemJingDongPresenter(IItemJingDongService itemJingDongService, IItemJingDongView itemJingDongView)
        {
            _itemJingDongService = itemJingDongService;
            RegisterService(_itemJingDongService);
            _itemJingDongView = itemJingDongView;
            // Gives the view a reference back to this presenter.
            _itemJingDongView.ItemJingDongPresenter = this;
        }

        public void Start(Sys_shop sysShop, bool isMAKEPACKAGE)
        {
            _sysShop = sysShop;
            
            //加载界面
            _itemJingDongView.InitializeView();
            // Reading DescPresenter here creates it if needed, so its view exists before it is
            // loaded into the item view.
            _itemJingDongView.LoadDescView(DescPresenter.DescView);
        }
        /// <summary>
        /// Runs the same steps as the two-argument overload.
        /// </summary>
        public void Start(Sys_shop sysShop, bool isMAKEPACKAGE, bool isCS)
        {
            _sysShop = sysShop;
            _itemJingDongView.InitializeView();
            _itemJingDongView.LoadDescView(DescPresenter.DescView);
        }

        #region IItemJingDongPresenter Members

        /// <summary>
        /// 商品图片操作基础view
        /// </summary>
        public System.Windows.Forms.UserControl ItemView
        {
            get { return _itemJingDongView as UserControl; }
        }
        /// <summary>
        /// 加载商品图片操作view
        /// </summary>
        public void LoadMainPicUpdateView(MainPicJingDongViewEntity mainPicJingDongViewEntity)
        {
            // Places the main picture control into the item view and fills it from the entity.
            // Only after that is ToolCode set, which needs the sub-presenter to implement
            // ICommonPresenterBase.
            _itemJingDongView.LoadMainPicUpdateView(MainPicUpdatePresenter.MainPicUpdateControl);
            MainPicUpdatePresenter.ShowView(mainPicJingDongViewEntity);
            ((ICommonPresenterBase)MainPicUpdatePresenter).ToolCode = ToolCode;
        }

        public void LoadComBoxBox()
        {
            MainPicUpdatePresenter.LoadComBoxBox();
        }


        /// <summary>
        /// 加载销售属性操作view
        /// </summary>
        public void LoadSellProperty(SellPropertyJingDongViewEntity viewEntity)
        {
            // The control is inserted into the item view before ShowView fills it from the entity.
            _itemJingDongView.LoadSellPropertyView(SellPropertyJingDongPresenter.SellPropertyJingDongControl);
            SellPropertyJingDongPresenter.ShowView(viewEntity);
        }

        /// <summary>
        /// 获取商品图片操作ViewEntity
        /// </summary>
        /// <returns></returns>
        public MainPicJingDongViewEntity GetMainPicJingDongViewEntity()
        {
            return MainPicUpdatePresenter.GetMainPicJingDongViewEntity();
        }

        /// <summary>
        /// 获取销售属性操作ViewEntity
        /// </summary>
        /// <returns></returns>
        public SellPropertyJingDongViewEntity GetSellPropertyJingDongViewEntity()
        {
            return SellPropertyJingDongPresenter.GetSellPropertyJingDongViewEntity();
        }

        /// <summary>
        /// 加载商品详细信息
        /// </summary>
        /// <param name="itemId"></param>
        public void FillView(int itemId)
        {
            //加载商品详细信息
            ItemJingDongViewEntity viewEntity = _itemJingDongService.GetItemDetail(itemId);

            _itemJingDongView.FillView(viewEntity);
            // After the view is filled, the main picture presenter is given the sell property
            // presenter through the backing fields.
            _mainPicUpdatePresenter.SellPropertyJingDongPresenter = _sellPropertyJingDongPresenter;
        }

        /// <summary>
        /// 插入商品，先执行检查
        /// </summary>
        /// <returns></returns>
        public bool Insert()
        {
            //获取商品ViewEntity
            ItemJingDongViewEntity itemJingDongViewEntity = _itemJingDongView.GetItemViewEntity();
            // The shop is copied onto the entity here; Update does not do this.
            itemJingDongViewEntity.SysShop = SysShop;
            //插入测试表           
            int testItemId = _itemJingDongService.CreateTestItem(itemJingDongViewEntity);

            ValidatorMessage<ValidatorJingDongEnum> result = null;

            // The check runs against the stored test item, not against the entity in memory.
            result = CheckJingDongService.CheckItemJingDong(testItemId);


            // A null result, a null map and an empty map all count as passing.
            if (result != null)
            {
                System.Collections.Generic.Dictionary<ValidatorJingDongEnum, string> validatorMap = result.GetResult();
                // 修改界面中的控件状态
                if (validatorMap != null && validatorMap.Count > 0)
                {
                    // On failure the test item is removed before the messages are shown, and the
                    // method returns false.
                    _itemJingDongService.DeleteTestItem(testItemId);
                    _itemJingDongView.ShowErrMsg(validatorMap);
                    return false;
                }
            }

            // On success the test item is kept and passed to UpdateTestItem, and the view's
            // control tips are cleared.
            _itemJingDongService.UpdateTestItem(testItemId);

            _itemJingDongView.SetControlTipClear();
            return true;
        }

        /// <summary>
        /// 修改商品，先执行检查
        /// </summary>
        /// <returns></returns>
        public bool Update(int itemId)
        {
            ItemJingDongViewEntity itemJingDongViewEntity = _itemJingDongView.GetItemViewEntity();
            // The edited item's id is written into the entity before the test copy is made, so the
            // test copy carries it.
            itemJingDongViewEntity.BaseInfoJingDongViewEntity.Sp_jdItem.Itemid = itemId;
            //插入测试表           
            int testItemId = _itemJingDongService.CreateTestItem(itemJingDongViewEntity);

            ValidatorMessage<ValidatorJingDongEnum> result = null;

            result = CheckJingDongService.CheckItemJingDong(testItemId);

            if (result != null)
            {
                System.Collections.Generic.Dictionary<ValidatorJingDongEnum, string> validatorMap = result.GetResult();
                // 修改界面中的控件状态
                if (validatorMap != null && validatorMap.Count > 0)
                {
                    _itemJingDongService.DeleteTestItem(testItemId);
                    _itemJingDongView.ShowErrMsg(validatorMap);
                    
                    return false;
                }
            }

            // Unlike Insert, this deletes the test item on both paths; the real item is then
            // updated from the same entity by itemId.
            _itemJingDongService.DeleteTestItem(testItemId);

            _itemJingDongService.UpdateItem(itemJingDongViewEntity, itemId);
          
            return true;
        }

        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            _itemJingDongView.ShowTab(tabPageType);
        }

        /// <summary>
        /// 编辑商品描述
        /// </summary>
        public void OnEditDesc()
        {
            // Subscribes the handler, then opens the editor with the current description HTML.
            // When editing completes, the handler writes the new HTML back into DescPresenter.
            EditDescPresenter.EditComplete += new EditCompleteEventHandle(_editDescPrensent_EditComplete);
            EditDescPresenter.ShowView(DescPresenter.BodyHtml);
        }

        void _editDescPrensent_EditComplete(string newDesc)
        {
            DescPresenter.BodyHtml = newDesc;
        }

        /// <summary>
        /// Reads and writes pass straight to DescPresenter, which is created on first access.
        /// </summary>
        public string BodyHtml
        {
            get
            {
                return DescPresenter.BodyHtml;
            }
            set
            {
                DescPresenter.BodyHtml = value;
            }
        }

        /// <summary>
        /// 删除商品描述中无用的图片
        /// </summary>
        public void OnRemoveUselessPictures()
        {
            DescPresenter.OnRemoveUselessPictures();
        }
        /// <summary>
        /// 重整商品描述HTML，主要是删除无用的A标签
        /// </summary>
        public void OnClearATag()
        {
            DescPresenter.OnClearATag();
        }



        /// <summary>
        /// 销售类目结构发生变化时重新加载全新的销售属性界面
        /// </summary>
        /// <param name="sortId"></param>
        public void SorIdChangeLoadSellProperty(int sortId)
        {
            // A fresh entity with only SysSortId set, so the sell property panel is shown for the
            // new category with no earlier values.
            SellPropertyJingDongViewEntity viewEntity = new SellPropertyJingDongViewEntity();
            viewEntity.SysSortId = sortId;
            SellPropertyJingDongPresenter.ShowView(viewEntity);
        }



        #endregion
        
    }
}
