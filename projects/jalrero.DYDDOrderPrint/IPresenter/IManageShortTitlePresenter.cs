// IManageShortTitlePresenter: the interface of ManageShortTitlePresenter, written from its implementer (its public members).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using jalrero.DYDDOrderPrint.Common;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        void Start(bool _isDownLoad);
        void Update(Bill_itemShortName itemShortName,string type);
        void Dispose();
        int GetItemListCount(string type,string text,int shopId);
        IList<Bill_itemShortName> GetItemList(string type, string text, int shopId,int pageNum,int pageSize);
        void UpdateItemShort(int shopId);
        Bill_itemShortName GetItemShortForItemShortName(string productId);
        Bill_itemShortName GetItemShortForitemMainShortName(string productId);
    }
}
