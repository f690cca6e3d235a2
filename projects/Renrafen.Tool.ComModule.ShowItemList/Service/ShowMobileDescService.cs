using System.Collections.Generic;
using System.Text.RegularExpressions;

using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.Tool.ComModule.ShowItemList.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.IService;

namespace Renrafen.Tool.ComModule.ShowItemList.Service
{
    class ShowMobileDescService : CommonBaseService,IShowMobileDescService
    {
        private IShowItemListDao _showItemListDao = null;
        public ShowMobileDescService(IShowItemListDao showItemListDao)
        {
            _showItemListDao = showItemListDao;
            //注入Dao
            RegisterDao(_showItemListDao);
        }

        /// <summary>
        /// One entity is produced per id, in input order.
        /// </summary>
        public List<MobileDescViewEntity> GetMobileDescViewEntityList(List<int> itemIdList)
        {
            List<MobileDescViewEntity> mobileDescViewEntityList = new List<MobileDescViewEntity>();
            if (itemIdList != null && itemIdList.Count > 0)
            {
                MobileDescViewEntity mobileDescViewEntity = null;
                
                Sp_item item;
                Sp_itemContent  content;
                
                string wireDesc = string.Empty;
                // The pattern is case-insensitive and single-line, and it captures the text
                // between the tags only when that text has no angle brackets.
                Regex regex = new Regex("(?is)<img>([^<>]*?)</img>");
                foreach (int id in itemIdList)
                {
                    mobileDescViewEntity = new MobileDescViewEntity();
                    item = _showItemListDao.GetItem(id);
                    content = _showItemListDao.GetItemContent(id);

                    mobileDescViewEntity.ItemId = id;
                    mobileDescViewEntity.ItemName = item.Name;
                    wireDesc = string.Empty;
                    regex = new Regex("(?is)<img>([^<>]*?)</img>");
                    // When WirelessDesc is empty, MobileDesc keeps its default of null.
                    if (!string.IsNullOrEmpty(content.WirelessDesc))
                    {
                        MatchCollection mc = regex.Matches(content.WirelessDesc);

                        foreach (Match m in mc)
                        {
                            string picURL = m.Groups[1].Value.ToString();
                            picURL = "file:///" + picURL;
                            wireDesc += "<img src=\"" + picURL + "\">";
                        }
                        mobileDescViewEntity.MobileDesc = wireDesc;
                    }                    
                    mobileDescViewEntityList.Add(mobileDescViewEntity);
                }
            }
            return mobileDescViewEntityList;
        }
    }
}
