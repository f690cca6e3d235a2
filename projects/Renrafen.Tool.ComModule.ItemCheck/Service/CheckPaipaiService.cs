// Renrafen.Tool.ComModule.ItemCheck.Service.CheckPaipaiService: the Paipai item check that ServiceRegister registers (ICheckPaipaiService, checker "2"), written from its callers and the Taobao checker beside it.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.IService;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    /// <summary>
    /// 拍拍商品检测：商品名称、价格、数量和主图
    /// </summary>
    public class CheckPaipaiService : CommonBaseService, ICheckPaipaiService, IItemCheckService
    {
        IItemValidCheckDao _itemValidCheckDao = null;

        public CheckPaipaiService(IItemValidCheckDao itemValidCheckDao)
        {
            this._itemValidCheckDao = itemValidCheckDao;
            this.RegisterDao(this._itemValidCheckDao);
        }

        /// <summary>
        /// 检测拍拍商品
        /// </summary>
        public ValidatorMessage<ValidatorPaipaiEnum> CheckItemPaipai(int itemId)
        {
            ValidatorMessage<ValidatorPaipaiEnum> msg = new ValidatorMessage<ValidatorPaipaiEnum>();
            Sp_item spItem = _itemValidCheckDao.GetItem(itemId);
            if (string.IsNullOrEmpty(spItem.Name))
            {
                msg.AddMessage(ValidatorPaipaiEnum.Name, "商品名称不能为空");
            }
            else if (System.Text.Encoding.Default.GetByteCount(spItem.Name.Trim()) > 60)
            {
                msg.AddMessage(ValidatorPaipaiEnum.Name, "商品名称不能大于60个字节，一个汉字为两个字节");
            }
            if (spItem.Price < (decimal)0.01 || spItem.Price > 100000000)
            {
                msg.AddMessage(ValidatorPaipaiEnum.Price, "输入价格错误，价格必须是0至100000000元");
            }
            if (spItem.Nums <= 0 || spItem.Nums > 999999)
            {
                msg.AddMessage(ValidatorPaipaiEnum.Nums, "商品数量必须是1至999999的整数");
            }
            IList<Sp_pictures> pictures = _itemValidCheckDao.GetItemPictures(itemId);
            if (pictures.Count == 0)
            {
                msg.AddMessage(ValidatorPaipaiEnum.Photo, "请上传商品主图");
            }
            return msg;
        }

        /// <summary>
        /// 检查宝贝
        /// </summary>
        public string CheckItem(int itemId)
        {
            return CheckItemPaipai(itemId).GetResultMessage();
        }
    }
}
