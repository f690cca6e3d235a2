/*
 * Serves item short-name (简称) data for the short-title screens by delegating each query and update
 * to the injected DAO. GetItemListCount and GetItemList take the same type, text and shop filters,
 * so the count can drive paging over the list.
 */
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.ELMDDOrderPrint.Service
{
    public class ManageShortTitleService : IManageShortTitleService
    {
        private IManageShortTitleDao _manageShortTitleDao;
        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }

        /// <summary>
        /// Pass the same type, text and shopId as GetItemList so the total matches the pages
        /// returned.
        /// </summary>
        public int GetItemListCount(string type, string text,int shopId)
        {
            return _manageShortTitleDao.GetItemListCount(type, text,shopId);

        }

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemList(string type, string text, int shopId,int pageNum, int pageSize)
        {
            // pageNum and pageSize go to the DAO unchanged; how pages are numbered is set there.
            return _manageShortTitleDao.GetItemList(type, text, shopId, pageNum, pageSize);
        }

        public void UpdateItemShort(int shopId)
        {
            _manageShortTitleDao.UpdateItemShort(shopId);
        }

        /// <summary>
        /// The type argument is passed on so that the DAO chooses what kind of short name to
        /// update.
        /// </summary>
        public void Update(Bill_itemShortName itemShortName, string type)
        {
            _manageShortTitleDao.Update(itemShortName, type);
        }

        public Bill_itemShortName GetItemShortForItemShortName(string productId)
        {
            return _manageShortTitleDao.GetItemShortForItemShortName(productId);
        }

        /// <summary>
        /// Differs from GetItemShortForItemShortName only in the DAO query it calls.
        /// </summary>
        public Bill_itemShortName GetItemShortForitemMainShortName(string productId)
        {
            return _manageShortTitleDao.GetItemShortForitemMainShortName(productId);
        }
    }
}
