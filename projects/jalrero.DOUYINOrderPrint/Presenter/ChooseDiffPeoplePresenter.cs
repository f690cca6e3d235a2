// ChooseDiffPeoplePresenter: the senders of each shop (选择不同发货人), which ChooseSalerPresenter opens; no part of this tool holds it: this
// tool's copy of the Kuaishou tool's presenter of the same name (part 222) with the members its callers use.
using System.Collections.Generic;
using System.Data;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class ChooseDiffPeoplePresenter : IChooseDiffPeoplePresenter, IPresenterBase
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IChooseDiffPeopleService _chooseDiffPeopleService;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        private IList<int> shopidlist = new List<int>();
        private ChooseDiffPeopleView _chooseDiffPeopleView;

        public ChooseDiffPeoplePresenter(IManageDeleveryService manageDeleveryService, IChooseDiffPeopleService chooseDiffPeopleService, IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _manageDeleveryService = manageDeleveryService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
        }

        public ChooseDiffPeopleView View
        {
            get
            {
                if (_chooseDiffPeopleView == null || _chooseDiffPeopleView.IsDisposed)
                {
                    _chooseDiffPeopleView = new ChooseDiffPeopleView();
                    _chooseDiffPeopleView.Presenter = this;
                }
                return _chooseDiffPeopleView;
            }
        }

        public void Start(out Bill_deliveryAddress billDeliveryAddress, IList<int> shopIdList)
        {
            shopidlist = shopIdList;
            View.ManagePresenter = _manageDeleveryPresenter;
            View.BindView(_manageDeleveryService.GetBillDeliveryAddressesList(), shopidlist);
            billDeliveryAddress = null;
            View.ShowDialog();
        }

        public void Refresh()
        {
            View.BindView(_manageDeleveryService.GetBillDeliveryAddressesList(), shopidlist);
        }

        public DataTable GetPeopleByShopId()
        {
            return _chooseDiffPeopleService.GetPeopleByShopId();
        }

        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            _chooseDiffPeopleService.UpdateShopDefault(shopDefault);
        }

        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetShopDefaultByShopId(shopId);
        }

        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetDefaultAddressByShopId(shopId);
        }

        public void ShowManageDelevery()
        {
            _manageDeleveryPresenter.Start();
        }
    }
}
