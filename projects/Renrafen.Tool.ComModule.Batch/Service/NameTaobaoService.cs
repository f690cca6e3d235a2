// Renrafen.Tool.ComModule.Batch.Service.NameTaobaoService: the batch title edit of Taobao items (INameTaobaoService, which no part implements), written from its interface and NameViewEntity's edit types, with the title length of ItemCheck's Taobao check.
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
    public class NameTaobaoService : BatchEditService, INameTaobaoService
    {
        private INameTaobaoDao _nameTaobaoDao = null;

        public NameTaobaoService(INameTaobaoDao nameTaobaoDao)
        {
            _nameTaobaoDao = nameTaobaoDao;
            RegisterDao(_nameTaobaoDao);
        }

        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            return GetViewEntityList(_nameTaobaoDao.GetSpItemList(itemIdList), item => item.Name);
        }

        public string CheckUserOpt(NameTaobaoViewEntity viewEntity)
        {
            switch (viewEntity == null ? NameTaobaoViewEntity.ChangeTypeEnum.None : viewEntity.ChangeType)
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
            targetViewEntityList = TrySave(viewEntity, out errorInfo, out sp_itemList);
        }

        /// <summary>
        /// 只保存通过检查的宝贝
        /// </summary>
        public void SaveChange(NameTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList)
        {
            IList<Sp_item> sp_itemList = null;
            string errorInfo = null;
            failedBatchItemViewEntityList = GetFailedList(TrySave(viewEntity, out errorInfo, out sp_itemList));
            _nameTaobaoDao.SaveChange(sp_itemList);
        }

        private IList<BatchItemViewEntity> TrySave(NameTaobaoViewEntity viewEntity, out string errorInfo, out IList<Sp_item> sp_itemList)
        {
            sp_itemList = new List<Sp_item>();
            errorInfo = CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(errorInfo) || viewEntity.SourceViewEntityList == null)
            {
                return new List<BatchItemViewEntity>();
            }
            return GetEditedList(viewEntity.SourceViewEntityList, name => GetNewName(viewEntity, name), CheckName,
                (item, name) => item.Name = name.Trim(), out errorInfo, out sp_itemList);
        }

        private static string CheckName(string name)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(name.Trim()))
            {
                return "商品名称不能为空";
            }
            return Encoding.Default.GetByteCount(name.Trim()) > 60 ? "商品名称不能大于60个字节，一个汉字为两个字节" : string.Empty;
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
