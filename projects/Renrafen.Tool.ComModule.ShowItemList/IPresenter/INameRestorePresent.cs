/*
 * Declares the name-restore presenter. Start receives the target ids, RestoreStart begins the
 * work, and completion arrives through RestoreFinished with an IList<int> of ids. It exposes a
 * DisplayView and a ConfirmView, the latter released by DisposeConfirmView. INameRestoreService
 * raises the same RestoreFinished delegate type.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public delegate void RestoreFinished(IList<int> IdList);

    public interface INameRestorePresent : ICommonPresenterBase
    {
        /// <summary>
        /// 还原准备
        /// </summary>
        /// <param name="itemIdList"></param>
        void Start(IList<int> itemIdList);
        /// <summary>
        /// 开始还原
        /// </summary>
        void RestoreStart();
        /// <summary>
        /// 释放人工关联页面
        /// </summary>
        void DisposeConfirmView();
        void Stop();
        void Cancle();
        UserControl DisplayView
        {
            get;
        }


        UserControl ConfirmView { get; }

        event RestoreFinished RestoreFinished;
    }
}
