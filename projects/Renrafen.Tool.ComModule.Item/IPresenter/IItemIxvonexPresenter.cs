using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.View;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// Presenter for the Ixvonex listing editor. It adds properties, sell properties, SKU row
    /// counts and the description HTML to the shared item presenter. OnShowProperty and
    /// OnShowSellProperty both take a sort ID, because the properties on offer depend on the chosen
    /// category. GetPropertyViewEntity and GetSellPropertyViewEntity read what the user has
    /// currently entered in the view.
    /// </summary>
    public interface IItemIxvonexPresenter : IItemPresenter
    {
        #region 公共属性定义

        /// <summary>
        /// 详情内容
        /// </summary>
        string BodyHtml { get; set; }

        /// <summary>
        /// 属性View
        /// </summary>
        IPropertyIxvonexView PropertyIxvonexView { get; set; }
        #endregion
    
        #region 公共方法定义

        /// <summary>
        /// 加载商品属性
        /// </summary>
        /// <param name="PropertyList"></param>
        void LoadProperty(IList<Sp_property> PropertyList);

        /// <summary>
        /// 加载SKU行数
        /// </summary>
        void LoadSpecificCountInfo();

        /// <summary>
        /// 获取属性视图信息
        /// </summary>
        /// <returns></returns>
        PropertyIxvonexViewEntity GetPropertyViewEntity();

        /// <summary>
        /// 获取属性视图信息
        /// </summary>
        /// <returns></returns>
        SellPropertyIxvonexViewEntity GetSellPropertyViewEntity();   
 
        /// <summary>
        /// 显示属性
        /// </summary>
        void OnShowProperty(int sortId);

        /// <summary>
        /// 显示属性
        /// </summary>
        void OnShowSellProperty(int sortId);

        /// <summary>
        /// 保存数据
        /// </summary>
        void  SaveCurrentInfo();

        /// <summary>
        /// Writes the view's contents into the details, as the file's own "save" comment says for
        /// FillDetails in the description presenter.
        /// </summary>
        void FillDetails();
        #endregion

    }
}
