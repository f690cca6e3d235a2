// Renrafen.Tool.ComModule.Batch.Service.NumsTaobaoService: the batch stock edit of Taobao items (INumsTaobaoService, which no part implements), written from its interface, with the quantity range of ItemCheck's Taobao check; an item with sell properties keeps the sum of their quantities (ItemCheck's rule), so its stock is not set here.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 淘宝宝贝数量批量修改
    /// </summary>
    public class NumsTaobaoService : BatchEditService, INumsTaobaoService
    {
        private INumsTaobaoDao _numsTaobaoDao = null;

        public NumsTaobaoService(INumsTaobaoDao numsTaobaoDao)
        {
            _numsTaobaoDao = numsTaobaoDao;
            RegisterDao(_numsTaobaoDao);
        }

        public string CheckUserOpt(string nums)
        {
            int value;
            return int.TryParse(nums, out value) && value >= 0 && value <= 999999 ? string.Empty : "输入数量错误，数量必须是0至999999之间";
        }

        public int GetSellProCount(int itemId)
        {
            return _numsTaobaoDao.GetSellPropertyList(itemId).Count;
        }

        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            return GetViewEntityList(_numsTaobaoDao.GetItemList(itemIdList), item => DataConvert.ToString(item.Nums));
        }

        /// <summary>
        /// 数量正确时写入没有销售属性的宝贝
        /// </summary>
        public void SaveChange(NumsTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null || viewEntity.SourceViewEntityList == null || !string.IsNullOrEmpty(CheckUserOpt(viewEntity.Nums)))
            {
                return;
            }
            IList<Sp_item> sp_itemList = new List<Sp_item>();
            foreach (BatchItemViewEntity source in viewEntity.SourceViewEntityList)
            {
                if (GetSellProCount(source.ItemId) > 0)
                {
                    continue;
                }
                Sp_item sp_item = new Sp_item();
                sp_item.Id = source.ItemId;
                sp_item.Nums = DataConvert.ToInt(viewEntity.Nums);
                sp_itemList.Add(sp_item);
            }
            _numsTaobaoDao.UpdateItemList(sp_itemList);
        }
    }
}
