using System;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tests;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace Renrafen.Tool.ComModule.ItemSmall.Tests
{
    /// <summary>
    /// The detail downloads as the Download module's ServiceRegister names them, against the marketplace stand-in.
    /// </summary>
    public class DownloadDetailTests
    {
        private readonly ItemSite _site = new ItemSite();

        [Fact]
        public void EveryPlatformsDetailDownloadIsRegisteredUnderItsName()
        {
            Assert.Equal(new[] { "DownloadDetailPaipaiService", "DownloadDetailTaobaoService", "DownloadDetailIxvonexService", "DownloadDetailIxvonexAllService", "DownloadDetailJdService" },
                new[] { "DownloadDetail_Paipai", "DownloadDetail_Taobao", "DownloadDetail_Ixvonex", "DownloadDetail_IxvonexAll", "DownloadDetail_Jingdong" }
                .Select(n => ObjectGetter.GetServiceByName<IDownloadDetailService>(n).GetType().Name).ToArray());
        }

        [Fact]
        public void TheTaobaoDetailDownloadKeepsTheShopsItemWithItsDescriptionPicturesPropertiesSkusAndCategories()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7101,\"nick\":\"dl-seller\",\"type\":\"C\",\"session\":\"TOKEN-7101\"}]");
                market.Put("taobao", "items", "[{\"num_iid\":301,\"nick\":\"dl-seller\",\"title\":\"纯棉T恤\",\"outer_id\":\"T1\",\"approve_status\":\"onsale\",\"num\":7,"
                    + "\"price\":\"39.00\",\"cid\":50011,\"desc\":\"<p>全棉</p>\",\"props\":\"20000:3275069\",\"seller_cids\":\"5,6\","
                    + "\"item_imgs\":[{\"id\":11,\"url\":\"http://img.example/301b.jpg\",\"position\":1},{\"id\":10,\"url\":\"http://img.example/301a.jpg\",\"position\":0}],"
                    + "\"skus\":[{\"properties\":\"1627207:28320\",\"price\":\"39.00\",\"quantity\":7,\"outer_id\":\"T1-R\"}]}]");
                Sys_shop shop = new Sys_shop { Sysid = 1, Name = "dl-seller", Username = "dl-seller", Authcode = RijndaelCrypt.EncryptTo("TOKEN-7101"),
                    R2_expires_in = DateTime.Now.AddDays(30), W2_expires_in = DateTime.Now.AddDays(30) };
                shop = ItemSite.Shell.Insert(shop);
                Sys_sysSort sort = ItemSite.AddSort(1, "50011", "T恤");
                IDownloadDetailService service = ObjectGetter.GetServiceByName<IDownloadDetailService>("DownloadDetail_Taobao");
                service.ToolCode = ItemSite.ToolCode;
                DownloadEndViewEntity end = null;
                service.DownloadEnd += e => end = e;

                service.StartDownload(new DownloadItemInfoViewEntity { SourceShop = shop, OnlineKeyList = new[] { "301", "399" }, DownloadAllDetail = true, taskId = 9 });

                Assert.True(ItemSite.WaitFor(() => end != null));
                Assert.Equal(new[] { 2, 1, 1 }, new[] { end.TotalCount, end.SuccessCount, end.FailCount }); // 399 is not the shop's item
                Sp_item item = _site.Tool.GetFristEntityByWhere<Sp_item>("onlineKey={0}", "301");
                Assert.Equal(new object[] { "纯棉T恤", 39m, 7, "T1", 9, 1 }, new object[] { item.Name, item.Price, item.Nums, item.Code, item.Taskid, item.Synchdetail });
                Assert.Equal("<p>全棉</p>", _site.Tool.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", item.Id).Content);
                Assert.Equal(new[] { "http://img.example/301a.jpg", "http://img.example/301b.jpg" },
                    _site.Tool.GetEntityListByWhere<Sp_pictures>("itemId={0}", item.Id).OrderBy(p => p.Picindex).Select(p => p.Url).ToArray());
                Assert.Equal("20000:3275069", _site.Tool.GetEntityListByWhere<Sp_property>("itemId={0}", item.Id).Single().Value);
                Sp_sellProperty sku = _site.Tool.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", item.Id).Single();
                Assert.Equal(new object[] { "1627207:28320", 39m, 7, "T1-R" }, new object[] { sku.Sellproinfos, sku.Price, sku.Nums, sku.Code });
                Assert.Equal(sort.Id, _site.Tool.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", item.Id).Syssortid);
                Assert.Equal(new[] { 5, 6 }, _site.Tool.GetEntityListByWhere<Sp_shopSort>("itemId={0}", item.Id).Select(s => s.Shopsortid).OrderBy(i => i).ToArray());
            }
        }

        [Fact]
        public void ThePaipaiDetailDownloadRecordsEachWaitingItemsResultAndKeepsItsPriceInYuan()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("paipai", "items", "[{\"SellerUin\":\"10001\",\"ItemCode\":\"PP01\",\"ItemName\":\"拍拍T恤\",\"ItemLocalCode\":\"P-1\",\"ItemState\":\"IS_FOR_SALE\","
                    + "\"ItemPrice\":3990,\"StockCount\":4,\"PicLink\":\"http://img.example/pp01.jpg\",\"DetailInfo\":\"<p>拍拍</p>\"}]");
                Sys_shop shop = ItemSite.AddShop(2, "10001");
                IDownloadDetailService service = ObjectGetter.GetServiceByName<IDownloadDetailService>("DownloadDetail_Paipai");
                service.ToolCode = ItemSite.ToolCode;
                DownloadEndViewEntity end = null;
                service.DownloadEnd += e => end = e;

                service.StartDownload(new DownloadItemInfoViewEntity { SourceShop = shop, OnlineKeyList = new[] { "PP01", "PP99" }, RecordDownload = true, DownloadAllDetail = true });

                Assert.True(ItemSite.WaitFor(() => end != null));
                Assert.Equal(new[] { 2, 1, 1 }, new[] { end.TotalCount, end.SuccessCount, end.FailCount });
                Sp_item item = _site.Tool.GetFristEntityByWhere<Sp_item>("onlineKey={0}", "PP01");
                Assert.Equal(new object[] { "拍拍T恤", 39.9m, 4, "P-1" }, new object[] { item.Name, item.Price, item.Nums, item.Code });
                Assert.Equal("<p>拍拍</p>", _site.Tool.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", item.Id).Content);
                // each waiting item keeps its result: 1 done, 2 failed
                Assert.Equal(new[] { "PP01:1", "PP99:2" }, _site.Tool.GetEntityListByWhere<Sp_waitDownloadItem>("shopId={0}", shop.Id)
                    .Select(w => w.Onlinekey + ":" + w.Downloadstate).OrderBy(s => s).ToArray());
            }
        }
    }
}
