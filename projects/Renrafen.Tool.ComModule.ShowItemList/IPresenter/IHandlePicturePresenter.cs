/*
 * Declares a presenter that exposes a HandlePictureView UserControl and an
 * IDescPictureHandlePresenter, through which callers reach the description-picture operations.
 * Start carries the id lists and an OpreationEnum, and Stop takes a flag saying whether the form
 * should close as well.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.View;
using Renrafen.Tool.ComModule.Commom;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public interface IHandlePicturePresenter : ICommonPresenterBase
    {
        UserControl HandlePictureView { get; }
        IDescPictureHandlePresenter DescPictureHandlePresenter { get; }

        void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, OpreationEnum opreationEnum);

        void DisposeHandlePictureView();

        void Stop(bool shouldCloseForm);

        void StartNew();
    }
}
