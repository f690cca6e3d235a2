using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Windows.Forms;
using RENRAFEN.Schema.Fields;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.Entity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    ///属性窗口接口 
    /// </summary>
    public interface IPropertyTmallItemView:IViewBase
    {
        /// <summary>
        /// 相应Presenter
        /// </summary>
        IPropertyTmallItemPresenter PropertyTmallItemPresenter {get;set;}
        /// <summary>
        /// 显示窗口
        /// </summary>
        void ShowView();
        /// <summary>
        /// 初始化产品修改记录
        /// </summary>
        /// <param name="viewEntityList"></param>
        void IntialView(IList<Property_ListTmallItemViewEntity> viewEntityList);
        /// <summary>
        /// 显示帮助文档
        /// </summary>
        void ShowHelpPage(string helpLink);
        /// <summary>
        /// 信息
        /// </summary>
        /// <param name="msg"></param>
        void ShowMsg(string msg);
        /// <summary>
        /// 重置窗口
        /// </summary>
        void ResetChange();
        /// <summary>
        /// 关闭窗口
        /// </summary>
        void CloseView();

        /// <summary>
        /// 初始化产品属性
        /// </summary>
        void InitProperty(int sortId);

        /// <summary>
        /// Marks the current row as handled and moves to the next one.
        /// </summary>
        void ChangeRowColorAndGoNext();

        /// <summary>
        /// Overload that shows one field of the category; allowNull and isVisible decide whether it
        /// may stay empty and whether it is shown.
        /// </summary>
        void InitProperty(int sortId, Field fid, bool allowNull, bool isVisible);

        /// <summary>
        /// Empties the grid so a new set of fields can be loaded.
        /// </summary>
        void ClearDgv();

        /// <summary>
        /// Fills the passed entity from the controls for the given shop and category. The entity is
        /// passed by ref and may be replaced; the string carries a message for the caller.
        /// </summary>
        string GetPropertyTmallItemViewEntity(ref PropertyTmallItemViewEntity viewEntity, int shopId, int SortID);
    }
}
