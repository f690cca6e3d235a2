/*
 * Pushes an item's prices and stock counts to Paipai. Upload loads the item, UpdatePrice turns the
 * strings from HandleSellProperty into one stock DTO per entry, and each DTO is sent as its own
 * request through the price DAO. HandleSellProperty flattens the item's sell-property rows into
 * comma-separated strings of price in cents, count, attributes, code and remark. When the item has
 * no such rows, it builds a single price-and-count string instead. UpdatePrice splits these
 * strings back into DTO fields.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.Dao;
using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class UpdatePricePaipaiService : PaipaiService, IUploadBaseService
    {
        ISpItemDao _spItemDao = null;
        ISpSellPropertyDao _spSellPropertyDao = null;

        IUpdatePricePaipaiDao _updatePricePaiPaiDao =null; 

        public UpdatePricePaipaiService(ISpItemDao spItemDao,ISpSellPropertyDao spSellPropertyDao,IUpdatePricePaipaiDao updatePricePaipaiDao)
        {
            _spItemDao = spItemDao;
            _spSellPropertyDao = spSellPropertyDao;
            _updatePricePaiPaiDao = updatePricePaipaiDao;

            RegisterDao(_spItemDao);
            RegisterDao(_spSellPropertyDao);
        }
        
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            Open.Paipai.Response.UploadEditItemStockResponse uploadResult = null;
            IList<Open.Paipai.Request.EditItemStockDTO> stockList = new List<Open.Paipai.Request.EditItemStockDTO>();

            if (uploadTaskDetail == null || uploadTaskDetail.Itemid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }

            // A missing item is reported as a failed message before any sell properties are read.
            Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Itemid);
            if (spItem == null)
            {
                return new UploadMessage(false, "商品不存在");
            }

            // One DTO is produced per sell-property row, or exactly one for an item without rows,
            // so the loop below always has at least one entry.
            stockList = UpdatePrice(spItem);

            // Requests go out one at a time. The first exception stops the loop and is returned as
            // the message; otherwise only the last response decides the result.
            foreach (Open.Paipai.Request.EditItemStockDTO stock in stockList)
            { 
                try
                {
                    Open.Paipai.Request.UploadEditItemStockRequest request = new Open.Paipai.Request.UploadEditItemStockRequest(stock);
                    uploadResult = _updatePricePaiPaiDao.UpdateItemPrice(request, spItem.Shopid);
                }
                catch (Exception ex)
                {
                    return GetUploadMessage(ex);
                }
            }

            return GetUploadMessage(uploadResult);
        }

        private IList<Open.Paipai.Request.EditItemStockDTO> UpdatePrice(Sp_item spItem)
        {
            IList<Open.Paipai.Request.EditItemStockDTO> stockList = new List<Open.Paipai.Request.EditItemStockDTO>();
            IList<string> list = HandleSellProperty(spItem);

            foreach (string sellP in list)
            {
                Open.Paipai.Request.EditItemStockDTO stock = new Open.Paipai.Request.EditItemStockDTO();
                // The shop is looked up again for every entry, and the seller account number comes
                // from its user name.
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(spItem.Shopid);

                stock.SellerUin = DataConvert.ToLong(shop.Username);
                string itemCode = spItem.Onlinekey;

                if (!string.IsNullOrEmpty(itemCode))
                {
                    stock.ItemCode = itemCode;
                }

                // A string from the no-property branch has only price and count, so the attributes
                // and remark are left unset. For example, "1250,3" gives StockPrice 1250 and
                // StockCount 3.
                string[] sells = sellP.Split(',');
                if (sells.Length > 2)
                {
                    stock.StockAttr = sells[2];
                    stock.StockRemark = sells[4];
                }
                stock.StockPrice = DataConvert.ToInt(sells[0]);
                stock.StockCount = DataConvert.ToInt(sells[1]);
                stockList.Add(stock);
            }

            return stockList;
        }

        private IList<string> HandleSellProperty(Sp_item spItem)
        {
            // The DAO result must be non-null, because Count is read directly.
            IList<Sp_sellProperty> sellProperties = _spSellPropertyDao.GetListByItemId(spItem.Id);
            IList<string> sellPropertiesList = new List<string>();            
            string sellProperty = "";
            if (sellProperties.Count > 0)
            {
                for (int i = 0; i < sellProperties.Count; i++)
                {
                    string infos = sellProperties[i].Sellproinfos;
                    string nums = sellProperties[i].Nums.ToString();
                    string code = sellProperties[i].Code;  //添加对于 code的存储
                    string remark = sellProperties[i].Remark;  //添加对于Remark的存储
                    string sellInfos = "";
                    if (!string.IsNullOrEmpty(infos))
                    {
                        // Each '|'-separated entry is split on ':', and only its third and fourth
                        // parts are kept. Entries with fewer than four parts are skipped, and the
                        // trailing '|' is trimmed, so "a:b:c:d|e:f" yields "c:d".
                        string[] infoArr = infos.Split('|');
                        foreach (string info in infoArr)
                        {
                            string[] infoItem = info.Split(':');
                            if (infoItem.Length < 4)
                                continue;

                            sellInfos += infoItem[2] + ":" + infoItem[3] + "|";
                        }
                        sellInfos = sellInfos.Trim('|');
                    }
                    // The code and remark become fields 3 and 4; UpdatePrice reads field 4 as
                    // StockRemark. A comma inside any of these fields shifts the split.
                    sellProperty = DataConvert.ToInt(sellProperties[i].Price * 100) + "," + nums + "," + sellInfos + "," + code + "," + remark;
                    sellPropertiesList.Add(sellProperty);
                }
            }
            else
            {
                // Without sell properties, the item's own price in cents and its stock count are
                // used. For example, Price 12.5 and Nums 3 give "1250,3".
                sellProperty = DataConvert.ToInt(spItem.Price * 100).ToString() + "," + spItem.Nums;
                sellPropertiesList.Add(sellProperty);
            }
            return sellPropertiesList;
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }
    }
}
