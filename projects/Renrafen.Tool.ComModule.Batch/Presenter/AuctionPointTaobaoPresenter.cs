// Renrafen.Tool.ComModule.Batch.Presenter.AuctionPointTaobaoPresenter: the batch rebate (返点比例) edit of Taobao items behind the part's AuctionPointTaobaoView (IAuctionPointTaobaoPresenter, which no part implements), written from its interface and its view.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝宝贝返点比例批量修改
    /// </summary>
    public class AuctionPointTaobaoPresenter : CommonBasePresenter, IAuctionPointTaobaoPresenter
    {
        private IAuctionPointTaobaoService _auctionPointTaobaoService = null;
        private IAuctionPointTaobaoView _auctionPointTaobaoView = null;

        public event SaveEndEventHandle SaveEnd;

        public AuctionPointTaobaoPresenter(IAuctionPointTaobaoService auctionPointTaobaoService, IAuctionPointTaobaoView auctionPointTaobaoView)
        {
            _auctionPointTaobaoService = auctionPointTaobaoService;
            RegisterService(_auctionPointTaobaoService);
            _auctionPointTaobaoView = auctionPointTaobaoView;
            _auctionPointTaobaoView.Presenter = this;
        }

        public void BatchItem(IList<int> itemIds, string editValue)
        {
            _auctionPointTaobaoView.RefrshItemList(_auctionPointTaobaoService.GetSpItemByIds(itemIds));
            _auctionPointTaobaoView.ShowView("共选择了" + (itemIds == null ? 0 : itemIds.Count) + "个商品");
        }

        public void SaveAuctionPoint(IList<Sp_item> listItems)
        {
            _auctionPointTaobaoService.SaveAuctionPoint(listItems);
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_AuctionPoint_Taobao);
            }
        }
    }
}
