/*
 * Declares the window contract for batch editing Tmall product properties. The view holds its
 * IPropertyTmallProductPresenter in a settable property and offers methods to show, fill, reset
 * and close the window, to build property rows one Field at a time and to clear the grid.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Windows.Forms;
using RENRAFEN.Schema.Fields;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.Entity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IPropertyTmallProductView : IViewBase
    {
        IPropertyTmallProductPresenter PropertyTmallProductPresenter { get; set; }
        /// <summary>
        /// 显示窗口
        /// </summary>
        void ShowView();
        /// <summary>
        /// 初始化产品修改记录
        /// </summary>
        /// <param name="viewEntityList"></param>
        void IntialView(IList<Property_ListTmallProductViewEntity> viewEntityList);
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

        void ChangeRowColorAndGoNext();

        /// <summary>
        /// Along with the single Field and its null and visibility flags, the view also receives a
        /// string-keyed dictionary of Field objects.
        /// </summary>
        void InitProperty(int sortId, Field fid, bool allowNull, bool isVisible, IDictionary<string, Field> productMatchId2Field);

        void ClearDgv();

        /// <summary>
        /// Passes the entity by ref, so the caller's variable may refer to a different instance
        /// afterwards.
        /// </summary>
        string GetPropertyTmallProductViewEntity(ref PropertyTmallProductViewEntity viewEntity);
    }
}
