// Renrafen.Tool.ComModule.Batch.Service.PriceTaobaoService: the batch price edit of Taobao items (IPriceTaobaoService, which no part implements), written from its interface and PriceTaobaoViewEntity (a new price, or a formula on the current price rounded to yuan, jiao or fen), with the price range of ItemCheck's Taobao check.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 淘宝宝贝价格批量修改
    /// </summary>
    public class PriceTaobaoService : BatchEditService, IPriceTaobaoService
    {
        private const string PriceError = "输入价格错误，价格必须是0至100,000,000元";
        private IPriceTaobaoDao _priceTaobaoDao = null;

        public PriceTaobaoService(IPriceTaobaoDao priceTaobaoDao)
        {
            _priceTaobaoDao = priceTaobaoDao;
            RegisterDao(_priceTaobaoDao);
        }

        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            return GetViewEntityList(_priceTaobaoDao.GetItemList(itemIdList), item => DataConvert.ToString(item.Price));
        }

        public string CheckUserOpt(PriceTaobaoViewEntity viewEntity)
        {
            decimal value;
            if (viewEntity == null || viewEntity.ChangeType == PriceTaobaoViewEntity.ChangeTypeEnum.None)
            {
                return "请选择修改方式";
            }
            if (viewEntity.ChangeType == PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice)
            {
                return decimal.TryParse(viewEntity.NewPrice, out value) && IsRightPrice(value) ? string.Empty : PriceError;
            }
            if (viewEntity.OperationType == PriceTaobaoViewEntity.OperationTypeEnum.None)
            {
                return "请选择运算方式";
            }
            if (!decimal.TryParse(viewEntity.OperationNum, out value))
            {
                return "请输入正确的运算数";
            }
            if (value == 0 && viewEntity.OperationType == PriceTaobaoViewEntity.OperationTypeEnum.Division)
            {
                return "除数不能为0";
            }
            return string.Empty;
        }

        public void GetPreviewResult(PriceTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo)
        {
            IList<Sp_item> sp_itemList = null;
            targetViewEntityList = TrySave(viewEntity, out errorInfo, out sp_itemList);
        }

        /// <summary>
        /// 只保存新价格在范围内的宝贝；要求时颜色、尺寸的价格按同样的方式修改
        /// </summary>
        public void SaveChange(PriceTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList)
        {
            IList<Sp_item> sp_itemList = null;
            string errorInfo = null;
            failedBatchItemViewEntityList = GetFailedList(TrySave(viewEntity, out errorInfo, out sp_itemList));
            _priceTaobaoDao.UpdateItemList(sp_itemList);
            if (!viewEntity.UpdateSellPropertyPrice)
            {
                return;
            }
            foreach (Sp_item sp_item in sp_itemList)
            {
                IList<Sp_sellProperty> sellPropertyList = _priceTaobaoDao.GetSellPropertyList(sp_item.Id);
                foreach (Sp_sellProperty sellProperty in sellPropertyList)
                {
                    sellProperty.Price = GetNewPrice(viewEntity, sellProperty.Price);
                }
                _priceTaobaoDao.UpdateSellPropertyList(sellPropertyList);
            }
        }

        private IList<BatchItemViewEntity> TrySave(PriceTaobaoViewEntity viewEntity, out string errorInfo, out IList<Sp_item> sp_itemList)
        {
            sp_itemList = new List<Sp_item>();
            errorInfo = CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(errorInfo) || viewEntity.SourceViewEntityList == null)
            {
                return new List<BatchItemViewEntity>();
            }
            return GetEditedList(viewEntity.SourceViewEntityList, price => DataConvert.ToString(GetNewPrice(viewEntity, DataConvert.ToDecimal(price))),
                price => IsRightPrice(DataConvert.ToDecimal(price)) ? string.Empty : PriceError,
                (item, price) => item.Price = DataConvert.ToDecimal(price), out errorInfo, out sp_itemList);
        }

        private static bool IsRightPrice(decimal price)
        {
            return price > 0 && price <= 100000000;
        }

        /// <summary>
        /// 新价格；按公式时在当前价格上运算，再按取整方式保留到元、角或分
        /// </summary>
        private static decimal GetNewPrice(PriceTaobaoViewEntity viewEntity, decimal price)
        {
            if (viewEntity.ChangeType == PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice)
            {
                return DataConvert.ToDecimal(viewEntity.NewPrice);
            }
            decimal num = DataConvert.ToDecimal(viewEntity.OperationNum);
            switch (viewEntity.OperationType)
            {
                case PriceTaobaoViewEntity.OperationTypeEnum.Plus:
                    price += num;
                    break;
                case PriceTaobaoViewEntity.OperationTypeEnum.Minus:
                    price -= num;
                    break;
                case PriceTaobaoViewEntity.OperationTypeEnum.Multiple:
                    price *= num;
                    break;
                case PriceTaobaoViewEntity.OperationTypeEnum.Division:
                    price /= num;
                    break;
            }
            return Math.Round(price, (int)viewEntity.RoundType, MidpointRounding.AwayFromZero);
        }
    }
}
