/*
 * Declares the Paipai on-sell screen contract. It has batch item setup and update, loading of
 * three Sys_sysEnumItem lists for the on-sell choice, hours and minutes, result display, reset, a
 * bool prompt and closing.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IOnSellPaipaiView : ToolBox.Common.IViewBase
    {
        IOnSellPaipaiPresenter OnSellPaipaiPresenter { get; set; }

        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items);
        void LoadOnSell(IList<Sys_sysEnumItem> onSellList,IList<Sys_sysEnumItem> hourList,IList<Sys_sysEnumItem> minuteList);
        void UpdateView(IList<BatchItemViewEntity> items);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();

        /// <summary>
        /// Control enabling is driven by two separate checkbox states, one for the time check and
        /// one for the when check.
        /// </summary>
        void ChangeControlsEnabledByChkTime(bool checkState);
        void ChangeControlsEnabledByChkWhen(bool checkState);
    }
}
