// Renrafen.Tool.ComModule.Batch.Service.NameTaobaoService: the batch title edit of Taobao items (INameTaobaoService, which no part implements), written from its interface, NameViewEntity's edit types and the module's other batch services.
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 淘宝宝贝标题批量修改（加前后缀、查找替换、全部替换）
    /// </summary>
    public class NameTaobaoService : CommonBaseService, INameTaobaoService
    {
        private INameTaobaoDao _nameTaobaoDao = null;

        public NameTaobaoService(INameTaobaoDao nameTaobaoDao)
        {
            _nameTaobaoDao = nameTaobaoDao;
            RegisterDao(_nameTaobaoDao);
        }

        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return viewEntityList;
            }
            foreach (Sp_item sp_item in _nameTaobaoDao.GetSpItemList(itemIdList))
            {
                BatchItemViewEntity viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = sp_item.Id;
                viewEntity.ItemName = sp_item.Name;
                viewEntity.ShopId = sp_item.Shopid;
                viewEntity.CurrentValue = sp_item.Name;
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;
                viewEntityList.Add(viewEntity);
            }
            return viewEntityList;
        }

        public string CheckUserOpt(NameTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return "请选择修改方式";
            }
            switch (viewEntity.ChangeType)
            {
                case NameTaobaoViewEntity.ChangeTypeEnum.Add:
                    return string.IsNullOrEmpty(viewEntity.Prefix) && string.IsNullOrEmpty(viewEntity.Suffix) ? "请输入要添加的前缀或后缀" : string.Empty;
                case NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace:
                    return string.IsNullOrEmpty(viewEntity.FindText) ? "请输入要查找的内容" : string.Empty;
                case NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll:
                    return string.IsNullOrEmpty(viewEntity.NewItemName) ? "请输入新的宝贝标题" : string.Empty;
                default:
                    return "请选择修改方式";
            }
        }

        public void GetPreviewResult(NameTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo)
        {
            IList<Sp_item> sp_itemList = null;
            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out sp_itemList);
        }

        public void SaveChange(NameTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList)
        {
            failedBatchItemViewEntityList = new List<BatchItemViewEntity>();
            IList<BatchItemViewEntity> targetViewEntityList = null;
            IList<Sp_item> sp_itemList = null;
            string errorInfo = null;
            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out sp_itemList);
            foreach (BatchItemViewEntity target in targetViewEntityList)
            {
                if (target.EditState == EditStateEnum.Fail)
                {
                    failedBatchItemViewEntityList.Add(target);
                }
            }
            // 只保存通过检查的宝贝
            _nameTaobaoDao.SaveChange(sp_itemList);
        }

        /// <summary>
        /// 每个宝贝一行预览；通过检查的宝贝另有一条待保存的记录。errorInfo 为最后一个出错行的信息
        /// </summary>
        private void TrySave(NameTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo, out IList<Sp_item> sp_itemList)
        {
            targetViewEntityList = new List<BatchItemViewEntity>();
            sp_itemList = new List<Sp_item>();
            errorInfo = CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(errorInfo) || viewEntity.SourceViewEntityList == null)
            {
                return;
            }
            foreach (BatchItemViewEntity source in viewEntity.SourceViewEntityList)
            {
                BatchItemViewEntity target = new BatchItemViewEntity();
                target.ItemId = source.ItemId;
                target.ItemName = source.ItemName;
                target.ShopId = source.ShopId;
                target.CurrentValue = source.CurrentValue;
                target.EditedValue = GetNewName(viewEntity, source.CurrentValue ?? string.Empty);
                if (string.IsNullOrEmpty(target.EditedValue.Trim()))
                {
                    target.EditState = EditStateEnum.Fail;
                    errorInfo = "商品名称不能为空";
                }
                else if (Encoding.Default.GetByteCount(target.EditedValue.Trim()) > 60)
                {
                    target.EditState = EditStateEnum.Fail;
                    errorInfo = "商品名称不能大于60个字节，一个汉字为两个字节";
                }
                else
                {
                    target.EditState = EditStateEnum.Success;
                    Sp_item sp_item = new Sp_item();
                    sp_item.Id = target.ItemId;
                    sp_item.Name = target.EditedValue.Trim();
                    sp_itemList.Add(sp_item);
                }
                targetViewEntityList.Add(target);
            }
        }

        private static string GetNewName(NameTaobaoViewEntity viewEntity, string name)
        {
            switch (viewEntity.ChangeType)
            {
                case NameTaobaoViewEntity.ChangeTypeEnum.Add:
                    return viewEntity.Prefix + name + viewEntity.Suffix;
                case NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace:
                    return name.Replace(viewEntity.FindText, viewEntity.ReplaceText ?? string.Empty);
                default:
                    return viewEntity.NewItemName;
            }
        }
    }
}
