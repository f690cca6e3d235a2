/*
 * Declares the Taobao surface-mail shipping batch window, driven by an IShipSlowTaobaoPresenter
 * held in a settable property. The view starts from a prompt message, refreshes its item list,
 * sets control values and their enabled state, shows errors and closes. Two of its three message
 * methods return a DialogResult.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IShipSlowTaobaoView : IViewBase
    {
        /// <summary>
        /// 获取或设置相应的Presenter
        /// </summary>
        IShipSlowTaobaoPresenter ShipSlowTaobaoPresenter { get; set; }
        /// <summary>
        /// 初始化View
        /// </summary>
        void InitView(string promptMsg);

        /// <summary>
        /// 刷新列表
        /// </summary>
        void RrefreshList(IList<BatchItemViewEntity> list);

        /// <summary>
        /// 显示错误信息
        /// </summary>
        void ShowError(string errorMsg);

        /// <summary>
        /// 为控件赋值
        /// </summary>
        void SetControlsValue();

        /// <summary>
        /// 设定控件的可用性
        /// </summary>
        /// <param name="isNewPriceEnable">运费不为空时为不可用</param>
        void SetControlsEnable(bool isNewPriceEnable);

        /// <summary>
        /// 关闭窗口
        /// </summary>
        void CloseView();

        /// <summary>
        /// Returns a WinForms DialogResult, so the caller reads the outcome from the returned
        /// value; ShowMsgBox below returns nothing.
        /// </summary>
        DialogResult ShowBesureMsgBox(string msg);

        void ShowMsgBox(string msg);

        /// <summary>
        /// Also returns a DialogResult, as a separate method from ShowBesureMsgBox.
        /// </summary>
        DialogResult ShowChooseMsgBox(string msg);
    }
}
