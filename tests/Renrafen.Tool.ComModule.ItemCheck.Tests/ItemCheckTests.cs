using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Tests;
using Xunit;

namespace Renrafen.Tool.ComModule.ItemCheck.Tests
{
    /// <summary>
    /// The item checks of the module as a tool runs them (see ModuleSite), over a category with one
    /// required property and the Taobao enums of freight, on-sale time and sell type.
    /// </summary>
    public partial class ItemCheckTests : IDisposable
    {
        private const string ToolCode = ModuleSite.ToolCode;
        private const int SortId = ModuleSite.SortId;
        private readonly ModuleSite _site;
        private readonly Session _session;

        public ItemCheckTests()
        {
            _site = new ModuleSite(typeof(CheckTaobaoService).Assembly);
            _session = _site.Tool;
            AddEnum(_site.Shell, "yflx", "1", "卖家承担运费");
            AddEnum(_site.Shell, "yflx", "2", "买家承担运费");
            AddEnum(_site.Shell, "sjsj", "0", "立即上架");
            AddEnum(_site.Shell, "sjsj", "2", "设定");
            AddEnum(_site.Shell, "cslx", "b", "一口价");
            _site.Shell.Insert(new Sys_sysProperty { Sysid = 1, Sortid = SortId, Parentid = 0, Name = "品牌", Allownull = false, Issellpro = false, Valuetype = 2 });
        }

        private static void AddEnum(Session session, string code, string value, string name)
        {
            Sys_sysEnumItem item = new Sys_sysEnumItem { Value = value, Enumitemname = name };
            item.EntityCustom["sysId"] = 1;
            item.EntityCustom["enumTypeCode"] = code;
            session.Insert(item);
        }

        private IItemValidCheckDao Dao()
        {
            IItemValidCheckDao dao = ObjectGetter.GetDao<IItemValidCheckDao>();
            dao.ToolCode = ToolCode;
            return dao;
        }

        private CheckTaobaoService Checker()
        {
            CheckTaobaoService service = new CheckTaobaoService(ObjectGetter.GetDao<IItemValidCheckDao>());
            service.ToolCode = ToolCode;
            return service;
        }

        /// <summary>
        /// An item that passes every Taobao check: sort with its required property, description,
        /// a picture on line, price, stock, freight paid by the seller, on sale at once.
        /// </summary>
        private int AddGoodItem()
        {
            Sp_item item = new Sp_item { Taskid = 7, Del = 0, Sysid = 1, State = 1, Name = "纯棉短袖T恤", Neworold = "5", Province = "浙江", City = "杭州", Selltype = "b",
                Price = 59, Nums = 10, Shipway = "1", Useshiptpl = "false", Onsell = "0", SellPoint = "" };
            item = _session.Insert(item);
            _session.Insert(new Sp_sysSort { Itemid = item.Id, Syssortid = SortId, Syssortname = "T恤", Syssortpath = "女装" });
            _session.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>全棉面料，透气舒适</p>" });
            _session.Insert(new Sp_pictures { Itemid = item.Id, Picindex = 0, Url = "http://img.example/1.jpg" });
            int propertyId = ToolServer.ProductData.GetBasicPropertyBySortIdOnlyTopLevel(SortId).Single().Id;
            _session.Insert(new Sp_property { Itemid = item.Id, Propertyid = propertyId, Name = "品牌", Value = "自有品牌" });
            return item.Id;
        }

        private Sp_item Item(int id)
        {
            return _session.GetEntityByKey<Sp_item>(id);
        }

        [Fact]
        public void TheModuleLoadsAsAToolFolderAndEveryRegisteredPresenterServiceAndDaoResolves()
        {
            Type[] types = typeof(CheckTaobaoService).Assembly.GetTypes()
                .Where(t => t.IsInterface && (t.Name.EndsWith("Presenter") || t.Name.EndsWith("Service") || t.Name.EndsWith("Dao"))).ToArray();
            Type[] registered = types.Where(t => ObjectGetter.Container.IsRegistered(t)).ToArray();
            Assert.Contains(typeof(IItemValidCheckDao), registered);
            foreach (Type type in registered)
            {
                Assert.NotNull(ObjectGetter.Container.Resolve(type));
            }
        }

        [Fact]
        public void CheckingATaobaoItemReportsEveryBrokenRuleAndTheResultIsKeptOnTheItem()
        {
            int good = AddGoodItem();
            Assert.Equal(string.Empty, Checker().CheckItem(good));

            Sp_item bad = Item(AddGoodItem());
            bad.Name = new string('衣', 31); // over the 60-byte title limit
            bad.Price = 0;
            bad.Nums = 0;
            bad.Shipway = "2"; // buyer pays freight, no template: every rate must be set
            _session.UpdateByKey(bad);
            _session.DeleteByWhere<Sp_property>("itemId={0}", bad.Id);
            Sp_itemContent content = _session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", bad.Id);
            content.Content = "<p>棉</p>";
            _session.UpdateByKey(content);
            _session.DeleteByWhere<Sp_pictures>("itemId={0}", bad.Id);

            Dictionary<ValidatorTaobaoEnum, string> result = Checker().CheckItemTaobao(bad.Id).GetResult();
            Assert.Equal(new[] { ValidatorTaobaoEnum.Name, ValidatorTaobaoEnum.NumsError, ValidatorTaobaoEnum.Freight, ValidatorTaobaoEnum.Content,
                ValidatorTaobaoEnum.ProductImage, ValidatorTaobaoEnum.BasicProperty, ValidatorTaobaoEnum.Price }.OrderBy(k => k), result.Keys.OrderBy(k => k));
            Assert.Equal("请填写属性品牌", result[ValidatorTaobaoEnum.BasicProperty]);
            Assert.Equal(3, result[ValidatorTaobaoEnum.Freight].Split(';').Length);

            // the check job keeps the text on the item: an item with messages is not complete
            IItemValidCheckDao dao = Dao();
            dao.UpdateCheckResult(bad.Id, Checker().CheckItem(bad.Id));
            dao.UpdateCheckResult(good, Checker().CheckItem(good));
            Assert.Equal(0, Item(bad.Id).Integrity);
            Assert.Contains("商品名称不能大于60个字节", Item(bad.Id).Modifyinfo);
            Assert.Equal(1, Item(good).Integrity);
            Assert.Equal(new[] { good, bad.Id }, dao.GetItemIdListByTaskId(7).OrderBy(i => i).ToArray());
        }

        [Fact]
        public void SkuStockMustAddUpToTheItemAndItsPriceLieWithinTheSkuPrices()
        {
            int id = AddGoodItem();
            _session.Insert(new Sp_sellProperty { Itemid = id, Sellproinfos = "1627207:28320", Price = 50, Nums = 4 });
            _session.Insert(new Sp_sellProperty { Itemid = id, Sellproinfos = "1627207:28341", Price = 55, Nums = 5 });

            Dictionary<ValidatorTaobaoEnum, string> result = Checker().CheckItemTaobao(id).GetResult();
            Assert.Contains("销售属性数量之和与商品总数量不一致", result[ValidatorTaobaoEnum.NumsError]);
            Assert.Equal("商品价格必须在50.00于55.00之间", result[ValidatorTaobaoEnum.Price]);

            _session.Insert(new Sp_sellProperty { Itemid = id, Sellproinfos = "1627207:28335", Price = 59, Nums = 1 });
            Assert.Empty(Checker().CheckItemTaobao(id).GetResult());

            _session.Insert(new Sp_sellProperty { Itemid = id, Sellproinfos = "", Price = 59, Nums = 0 });
            Assert.Equal("库存配置设置错误", Checker().CheckItemTaobao(id).GetResult()[ValidatorTaobaoEnum.Stock]);
        }

        [Fact]
        public void ATimedOnSaleMustFallBetweenTenMinutesAndTwentyDaysAhead()
        {
            Sp_item item = Item(AddGoodItem());
            item.Onsell = "2";
            DateTime at = DateTime.Now.AddDays(2);
            item.Onselldate = at.Date;
            item.Onsellhour = at.Hour.ToString();
            item.Onsellmin = at.Minute.ToString();
            _session.UpdateByKey(item);
            Assert.Empty(Checker().CheckItemTaobao(item.Id).GetResult());

            item.Onselldate = DateTime.Now.Date.AddDays(-1);
            _session.UpdateByKey(item);
            Assert.StartsWith("定时上架时间必须大于", Checker().CheckItemTaobao(item.Id).GetResult()[ValidatorTaobaoEnum.TimingDate]);
        }

        public void Dispose()
        {
            _site.Dispose();
        }
    }
}
