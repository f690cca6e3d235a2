/*
 * Declares the transfer presenter. It starts either from a source and target id pair with an edit
 * type list or from a task id. It can stop, and it reports the end through an event carrying total
 * and success counts.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    public delegate void TransDetailEnded(int totalCount, int successCount);
    public interface ITransDetailPresenter : ICommonPresenterBase
    {
        UserControl TransDetailView { get; }
        void HidePicMoveButton();
        void Start(int sourceSysId, int targetSysId, IList<int> batchEditTypeList);
        void Start(int taskId);
        bool AllItemsValid();
        event TransDetailEnded AutoTransEnd;
        void StopTrans();
        void Dispose();
    }
}
