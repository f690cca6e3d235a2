/*
 * Declares the window contract for batch editing Taobao product properties. The view keeps its
 * IPropertyTaobaoPresenter in a settable property, so view and presenter refer to each other.
 * InitProperty fills the property controls from a sort id and two DataTables, and child WinForms
 * controls can be attached or removed while the window runs.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Windows.Forms;
using RENRAFEN.Schema.Fields;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.Entity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 定义属性窗口需实现的方法
    /// </summary>
    public interface IPropertyTaobaoView : IViewBase
    {
        /// <summary>
        /// 获取或设置修改属性状态的Presenter
        /// </summary>
        IPropertyTaobaoPresenter PropertyTaobaoPresenter { get; set; }

        /// <summary>
        /// 显示修改窗口
        /// </summary>
        void ShowView();

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="viewEntityList"></param>
        void IntialView(IList<Property_ListTaobaoViewEntity> viewEntityList);

        /// <summary>
        /// 显示帮助文档
        /// </summary>
        void ShowHelpPage(string helpLink);

        /// <summary>
        ///显示信息 
        /// </summary>
        /// <param name="msg"></param>
        void ShowMsg(string msg);

        /// <summary>
        /// 重置数据为修改前的状态
        /// </summary>
        void ResetChange();

        /// <summary>
        /// 关闭窗口
        /// </summary>
        void CloseView();

        /// <summary>
        /// 初始化各属性值
        /// </summary>
        void InitProperty(int sortId, DataTable dtProperty, DataTable dtAllPropertyValue);

        /// <summary>
        /// Takes a DevExpress CheckEdit directly, so every implementer depends on that control
        /// library.
        /// </summary>
        void ChangeCheckState(DevExpress.XtraEditors.CheckEdit checkBox, bool hasEdited);

        void RemoveChildControl(Control control);

        void AttachChildControl(System.Windows.Forms.Control control);

        /// <summary>
        /// Passes the entity by ref, so the caller's variable may refer to a different instance
        /// afterwards; the string result comes back separately from it.
        /// </summary>
        string GetPropertyTaobaoViewEntity(ref PropertyTaobaoViewEntity viewEntity);

        void ChangeRowColorAndGoNext();
    }
}
