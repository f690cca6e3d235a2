/*
 * Declares the Paipai postage batch window, driven by an IShipWayPaipaiPresenter held in a
 * settable property. InitView receives a prompt, a list of Sys_sysEnumItem entries and a list of
 * Sys_shopShip templates. SetVisibleForBuyer and SetVisibleForShipTpl each take a bool that
 * toggles visibility separately.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IShipWayPaipaiView:IViewBase
    {
        /// <summary>
        /// 获取或设置相应的Presenter
        /// </summary>
        IShipWayPaipaiPresenter ShipWayPaipaiPresenter { get; set; }
        /// <summary>
        /// 初始化View
        /// </summary>
        void InitView(string promptMsg, IList<Sys_sysEnumItem> listShipWay, IList<Sys_shopShip> listShipTpl
            );

        /// <summary>
        /// 刷新列表
        /// </summary>
        void RrefreshList(IList<BatchItemViewEntity> list);

        /// <summary>
        /// 显示错误信息
        /// </summary>
        void ShowError(string errorMsg);

        /// <summary>
        /// Takes no argument, so the value to select has to come from state the view already holds.
        /// </summary>
        void SetCobShipWayValue();

        void SetVisibleForBuyer(bool isVisible);

        void SetVisibleForShipTpl(bool isVisible);

        /// <summary>
        /// 关闭窗口
        /// </summary>
        void CloseView();

        /// <summary>
        /// Returns a WinForms DialogResult for the caller to act on; ShowMsgBox returns nothing.
        /// </summary>
        DialogResult ShowBesureMsgBox(string msg);

        void ShowMsgBox(string msg);
    }
}
