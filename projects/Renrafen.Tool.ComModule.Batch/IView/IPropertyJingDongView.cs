/*
 * Declares the JingDong property-edit screen contract. It is shown for a shop id, loads a property
 * list, and builds editors from DataTables of properties and all their values. It can also attach
 * or remove child controls, mark DevExpress CheckEdit boxes as edited, and fill a view entity
 * passed by reference.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using DevExpress.XtraEditors;
using System.Data;


namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IPropertyJingDongView : ToolBox.Common.IViewBase
    {
        IPropertyJingDongPresenter PropertyJingDongPresenter { get; set; }

        void ShowView(int shopid);
        void IntialView(IList<Property_ListJingDongViewEntity> viewEntityList);

        void ShowHelpPage(string helpLink);

        void ShowMsg(string msg);

        void ResetChange();

        void CloseView();
        /// <summary>
        /// Unlike the Paipai version, InitProperty also takes the shop id next to the sort id.
        /// </summary>
        void InitProperty(int sortId, int shopId,DataTable dtProperty, DataTable dtAllPropertyValue);
        void ChangeCheckState(CheckEdit checkBox, bool hasEdited);
        void RemoveChildControl(Control control);
        void AttachChildControl(Control control);
        string GetPropertyJingDongViewEntity(ref PropertyJingDongViewEntity viewEntity);
        /// <summary>
        /// 窗体焦点转到下一行
        /// </summary>
        void ChangeRowColorAndGoNext(); 
    }
}
