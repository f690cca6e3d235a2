/*
 * Contract for the presenter that hosts the sort-transfer view, starts a transfer for a task id,
 * can stop it, reports whether all sorts are assigned, and raises TransSortEnded when the transfer
 * ends.
 */
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransSort.IPresenter
{
     public interface ITransSortPresenter : ToolBox.Common.ICommonPresenterBase
    {
        UserControl TransSortView { get; }

        void Start(int taskId);

        bool AllAssignedSort();
        
        void OnStop();

        int GetTransItemRsCount();

        void ShowTransSortResult();

        event TransSortEnded TransSortEnded;

        void Dispose();
    }

     public delegate void TransSortEnded(int newTaskId);
}
