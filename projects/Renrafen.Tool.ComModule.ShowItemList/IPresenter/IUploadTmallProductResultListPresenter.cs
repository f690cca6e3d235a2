/*
 * Declares a presenter for an Sp_task's upload results. It has Start, a DisplayView UserControl,
 * Query by an int uploadState, and edit and delete calls that take id lists.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public interface IUploadTmallProductResultListPresenter : ICommonPresenterBase
    {
        void Start(Sp_task spTask);
        UserControl DisplayView
        {
            get;
        }

        void Query(int uploadState);

        void MofifyProductProperty(IList<int> idList, int id);

        void OnDeleteProduct(IList<int> idList);
    }
}
