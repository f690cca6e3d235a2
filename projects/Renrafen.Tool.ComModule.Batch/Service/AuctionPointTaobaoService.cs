// Renrafen.Tool.ComModule.Batch.Service.AuctionPointTaobaoService: reads the chosen items and keeps their rebate (IAuctionPointTaobaoService, which no part implements), written from its interface and its presenter.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 淘宝宝贝返点比例
    /// </summary>
    public class AuctionPointTaobaoService : CommonBaseService, IAuctionPointTaobaoService
    {
        private IAuctionPointTaobaoDao _auctionPointTaobaoDao = null;

        public AuctionPointTaobaoService(IAuctionPointTaobaoDao auctionPointTaobaoDao)
        {
            _auctionPointTaobaoDao = auctionPointTaobaoDao;
            RegisterDao(_auctionPointTaobaoDao);
        }

        public IList<Sp_item> GetSpItemByIds(IList<int> listItemId)
        {
            return _auctionPointTaobaoDao.GetItemList(listItemId);
        }

        /// <summary>
        /// 只写回返点比例
        /// </summary>
        public void SaveAuctionPoint(IList<Sp_item> listItems)
        {
            if (listItems == null || listItems.Count <= 0)
            {
                return;
            }
            IList<Sp_item> changedList = new List<Sp_item>();
            foreach (Sp_item item in listItems)
            {
                Sp_item changed = new Sp_item();
                changed.Id = item.Id;
                changed.Auctionpoint = item.Auctionpoint;
                changedList.Add(changed);
            }
            _auctionPointTaobaoDao.UpdateItemList(changedList);
        }
    }
}
