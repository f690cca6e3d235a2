using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// Contract for the window that edits the selling type of Paipai listings.
    /// </summary>
    public interface ISellTypePaipaiView : IViewBase
    {
        /// <summary>
        /// Presenter that drives this view.
        /// </summary>
        ISellTypePaipaiPresenter SellTypePaipaiPresenter { get; set; }
        /// <summary>
        /// 绑定下拉框的数据源
        /// </summary>
        /// <param name="promptMsg"></param>
        /// <param name="list"></param>
        void InitView(string promptMsg, IList<Sys_sysEnumItem> list);

        /// <summary>
        /// 刷新产品列表
        /// </summary>
        /// <param name="list"></param>
        void RrefreshList(IList<BatchItemViewEntity> list);
        /// <summary>
        /// 设置加价金额是否可用
        /// </summary>
        /// <param name="isEnable"></param>
        void SetPriceRiceEnable(bool isEnable);
        /// <summary>
        /// 默认选中上一次选择的选项
        /// </summary>
        void SetComboxValue();
        /// <summary>
        /// 显示错误信息
        /// </summary>
        /// <param name="errorMsg"></param>
        void ShowError(string errorMsg);
        //关闭窗口
        void CloseView();

        /// <summary>
        /// Asks the user to confirm and returns the button that was pressed, so the caller can stop
        /// on anything but a yes.
        /// </summary>
        DialogResult ShowBesureMsgBox(string msg);

        /// <summary>
        /// Shows a message that needs no answer.
        /// </summary>
        void ShowMsgBox(string msg);
    }
}
