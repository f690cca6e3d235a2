// Renrafen.Tool.ComModule.ShowItemList.Presenter.ShowMobileDescPresenter: the preview of the chosen items' mobile descriptions, written from IShowMobileDescPresenter, its service (ShowMobileDescService) and its callers, which no part holds (with its preview form, ShowMobileDescView).
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    /// <summary>
    /// 手机详情预览
    /// </summary>
    public class ShowMobileDescPresenter : CommonBasePresenter, IShowMobileDescPresenter
    {
        private readonly IShowMobileDescService _showMobileDescService;
        private ShowMobileDescView _view;

        public ShowMobileDescPresenter(IShowMobileDescService showMobileDescService)
        {
            _showMobileDescService = showMobileDescService;
            RegisterService(showMobileDescService);
        }

        public void ShowView(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, IShowItemListPresenter showItemListPresenter)
        {
            _view = new ShowMobileDescView { Presenter = this };
            _view.ShowList(_showMobileDescService.GetMobileDescViewEntityList(itemIdList));
            _view.ShowDialog();
        }

        public void OnItemSelectedChanged(MobileDescViewEntity selectedViewEntity)
        {
            _view.ShowDesc(selectedViewEntity == null ? string.Empty : selectedViewEntity.MobileDesc);
        }

        public void OnBtnCloseClickForPreviewView()
        {
            _view.Close();
        }
    }
}
