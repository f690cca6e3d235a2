/*
 * Wraps the sales-attribute view and its service behind one presenter. The constructor stores the
 * view, gives the view a reference back to this presenter, and registers the service with the base
 * class. Loading, saving, checking and reading the item and its sell properties are all forwarded
 * to the view's methods of the same name. Label changes go instead to the separate property
 * presenter, which callers must assign through its setter before calling ChangeLabelText.
 */
namespace Renrafen.Tool.ComModule.Item.Presenter
{
    using Autofac;
    using ComModule = Renrafen.Tool.ComModule;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.Item;
    using Renrafen.Tool.ComModule.Item.IPresenter;
    using Renrafen.Tool.ComModule.Item.IService;
    using Renrafen.Tool.ComModule.Item.IView;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Renrafen.CommonUtil;
    /// <summary>
    ///阿里巴巴-销售属性相关操作
    /// </summary>
   

    public class SellInfoIxvonexPresenter : CommonBasePresenter, ISellInfoIxvonexPresenter, ICommonPresenterBase, IPresenterBase
    {

         #region 属性

        /// <summary>
        /// 销售属性的View
        /// </summary>
        public ISellInfoIxvonexView SellInfoIxvonexViewPage
        {
            get
            {
                // The view is resolved from ObjectGetter only when the field is null, for example
                // after the setter was given null; later reads reuse the stored instance. The
                // other methods read the field directly, so only this getter falls back to
                // resolving.
                if (_sellInfoIxvonexView==null)
                {
                    _sellInfoIxvonexView = ObjectGetter.GetView<ISellInfoIxvonexView>();
                }
                return _sellInfoIxvonexView;

            }
            set
            {
                _sellInfoIxvonexView = value;
            }
           
        }

        /// <summary>
        /// 属性的Presente
        /// </summary>
        public IPropertyIxvonexPresenter PropertyIxvonexPresenter
        {
            get
            {
                return _propertyIxvonexPresenter;
            }
            set
            {
                _propertyIxvonexPresenter = value;                
            }
        }

        public UserControl SellInfoIxvonexView
        {
            get { 
            
                // The 'as' cast yields null when the stored view is not a UserControl or the field
                // is null; this getter does not trigger the lazy resolve above.
                return _sellInfoIxvonexView as UserControl;
            }
        }
     #endregion 

     #region 字段
        /// <summary>
        /// 销售属性页面的视图
        /// </summary>
        private ISellInfoIxvonexView _sellInfoIxvonexView = null;

        /// <summary>
        /// 属性页面的Presenter
        /// </summary>
        private IPropertyIxvonexPresenter _propertyIxvonexPresenter = null;

        /// <summary>
        /// 阿里巴巴的销售属性服务接口
        /// </summary>
        private ISellInfoIxvonexService _sellInfoIxvonexService = null;
     #endregion
        /// <summary>
        /// 阿里巴巴销售属性信息构造视图
        /// </summary>
        /// <param name="sellInfoIxvonexView">阿里巴巴销售属性信息视图的View</param>
        public SellInfoIxvonexPresenter(ISellInfoIxvonexView sellInfoIxvonexView, ISellInfoIxvonexService sellInfoIxvonexService)
        {
            // The view is dereferenced at once, so a null view throws NullReferenceException here.
            this._sellInfoIxvonexView = sellInfoIxvonexView;
            // The back-reference lets the view call into this presenter.
            this._sellInfoIxvonexView.SellInfoIxvonexPresenter = this;
            this._sellInfoIxvonexService = sellInfoIxvonexService;
            // The injected service is handed to the base-class registration as well as being kept
            // in the field.
            RegisterService(_sellInfoIxvonexService);            
        }

        #region 根据标签，定制标签页面

        /// <summary>
        /// 根据自己的需要，加载相应界面的信息
        /// </summary>
        public void LoadSpecificCountInfo(Dictionary<string, List<string>> resultDic)
        {

            // The same dictionary feeds both loads, counts first and then SKU info.
            _sellInfoIxvonexView.LoadSpecificCountInfo(resultDic);
            _sellInfoIxvonexView.LoadSepcificSkuInfo(resultDic);
        }
        #endregion


        #region 保存
        /// <summary>
        /// 保存当前Tab页面的所有信息
        /// </summary>
        public void SaveCurrentInfo()
        {
            _sellInfoIxvonexView.SaveCurrentInfo();
        }

        #endregion

        #region 按照ItemId获取阿里巴巴-Item联合销售属性对象
        /// <summary>
        /// 按照ItemId获取阿里巴巴-Item联合销售属性对象
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public void InitIxvonexInfo(ComModule.Item.ViewEntity.BaseInfoIxvonexViewEntity viewEntity,IList<Sp_sellProperty> spSellPropertyList, int itemId)
        {
            // The view receives the view entity, the sell-property list and the item id unchanged.
            _sellInfoIxvonexView.InitIxvonexInfo(viewEntity,spSellPropertyList, itemId);
        }

        #endregion

        #region 改变Tab页面的显示

        /// <summary>
        /// 根据当前的新label改变
        /// </summary>
        /// <param name="labelText"></param>
        public void ChangeLabelText(string labelText)
        {
            // PropertyIxvonexPresenter is assigned only through its setter. If it is still null,
            // this call throws NullReferenceException.
            this.PropertyIxvonexPresenter.ChangeLabelText(labelText);
        }

        #endregion


        #region 阿里巴巴的销售属性的获取

        /// <summary>
        /// 获取阿里巴巴的销售属性内容
        /// </summary>
        /// <returns>阿里巴巴的销售属性内容</returns>
        public ComModule.DbEntity.Sp_ixvonexItem GetSpIxvonexItem()
        {
            return  _sellInfoIxvonexView.GetSpIxvonexItem();
        }
        #endregion

        #region 检查

        /// <summary>
        ///  检查界面上的数据是否符合规范
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            bool flag = _sellInfoIxvonexView.Check();
            return flag;
        }
        #endregion

        #region 获取阿里巴巴的20200属性对象值

        /// <summary>
        /// 获取阿里巴巴的20200属性对象值
        /// </summary>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSellPropertyList()
        {
            // The list comes straight from the view; this presenter keeps no copy of its own.
            return _sellInfoIxvonexView.GetSellPropertyList();
        }
        #endregion

    }
}
