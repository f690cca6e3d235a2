using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tests;
using System.Windows.Forms;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.Service;
using Renrafen.Tool.ComModule.ItemCheck.Service;
using Renrafen.Tool.ComModule.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tool.ComModule.Item.Tests
{
    /// <summary>
    /// The module's jobs through its presenters as its registers join them, with ItemCheck's
    /// registers beside it as in a tool folder: the Taobao item page, the description editor, the
    /// Paipai colour/size transfer and the Tmall product editor.
    /// </summary>
    public class ItemJobsTests : IDisposable
    {
        private readonly ModuleSite _site;
        private readonly Session _tool;

        public ItemJobsTests()
        {
            _site = new ModuleSite(typeof(ItemTaobaoService).Assembly);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CheckTaobaoService).Assembly).Build(ObjectGetter.Container);
            _tool = _site.Tool;
            foreach (string[] e in new[] { new[] { "yflx", "1", "卖家承担运费" }, new[] { "sjsj", "0", "立即上架" }, new[] { "cslx", "b", "一口价" } })
            {
                Sys_sysEnumItem item = new Sys_sysEnumItem { Value = e[1], Enumitemname = e[2] };
                item.EntityCustom["sysId"] = 1;
                item.EntityCustom["enumTypeCode"] = e[0];
                _site.Shell.Insert(item);
            }
        }

        private static T Presenter<T>()
        {
            T presenter = ObjectGetter.GetPresenter<T>();
            ((ICommonPresenterBase)presenter).ToolCode = ModuleSite.ToolCode;
            return presenter;
        }

        private static TextBox Box(Control view, string text)
        {
            return Controls(view).OfType<TextBox>().First(t => t.Text == text);
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        [Fact]
        public void ATaobaoItemOpenedOnItsPageIsSavedOnlyWhenItPassesTheTaobaoCheck()
        {
            Sys_shop shop = _site.Shell.Insert(new Sys_shop { Name = "测试店铺", Sysid = 1 });
            Sp_item item = _tool.Insert(new Sp_item { Shopid = shop.Id, Sysid = 1, Del = 0, State = 1, Name = "纯棉短袖T恤", Neworold = "5", Province = "浙江", City = "杭州",
                Selltype = "b", Price = 59, Nums = 10, Shipway = "1", Useshiptpl = "false", Onsell = "0", SellPoint = "" });
            _tool.Insert(new Sp_sysSort { Itemid = item.Id, Syssortid = ModuleSite.SortId, Syssortname = "T恤", Syssortpath = "女装" });
            _tool.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>全棉面料，透气舒适</p>" });
            _tool.Insert(new Sp_pictures { Itemid = item.Id, Picindex = 0, Url = "http://img.example/1.jpg" });
            int items = _tool.GetCount<Sp_item>(null);

            IItemPresenter presenter = ObjectGetter.GetPresenterByName<IItemPresenter>("Item_Taobao");
            presenter.ToolCode = ModuleSite.ToolCode;
            presenter.Start(shop, false);
            presenter.FillView(item.Id);
            Assert.Equal("<p>全棉面料，透气舒适</p>", ((IItemTaobaoPresenter)presenter).BodyHtml);

            // a title over Taobao's 60 bytes: the check stops the save, the test copy goes
            TextBox title = Box(presenter.ItemView, "纯棉短袖T恤");
            title.Text = new string('衣', 31);
            Assert.False(presenter.Update(item.Id));
            Assert.Equal("纯棉短袖T恤", _tool.GetEntityByKey<Sp_item>(item.Id).Name);
            Assert.Equal(items, _tool.GetCount<Sp_item>(null));

            title.Text = "纯棉短袖T恤 新款";
            ((IItemTaobaoPresenter)presenter).BodyHtml = "<p>全棉面料，新款</p>";
            Assert.True(presenter.Update(item.Id));
            Assert.Equal("纯棉短袖T恤 新款", _tool.GetEntityByKey<Sp_item>(item.Id).Name);
            Assert.Equal("<p>全棉面料，新款</p>", _tool.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", item.Id).Content);
            Assert.Equal(items, _tool.GetCount<Sp_item>(null));
        }

        [Fact]
        public void APaipaiItemOpensOnItsPageAndItsEditedTitleAndStocksAreSaved()
        {
            Sys_shop shop = _site.Shell.Insert(new Sys_shop { Name = "拍拍店铺", Sysid = 2 });
            Sp_item item = _tool.Insert(new Sp_item { Shopid = shop.Id, Sysid = 2, Del = 0, State = 1, Name = "拍拍T恤", Price = 39, Nums = 5, Code = "PP1" });
            _tool.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>拍拍描述</p>" });
            _tool.Insert(new Sp_pictures { Itemid = item.Id, Picindex = 0, Url = "http://img.example/p.jpg" });
            _tool.Insert(new Sp_sellProperty { Itemid = item.Id, Sellproinfos = "颜色:红色", Price = 39, Nums = 5, Code = "PP1-R" });

            IItemPresenter presenter = ObjectGetter.GetPresenterByName<IItemPresenter>("Item_Paipai");
            presenter.ToolCode = ModuleSite.ToolCode;
            presenter.Start(shop, false);
            presenter.FillView(item.Id);
            Assert.Equal("<p>拍拍描述</p>", ((IItemPaipaiPresenter)presenter).BodyHtml);
            DataGridView stocks = Controls(presenter.ItemView).OfType<DataGridView>().Single(g => g.Columns.Count == 4);
            Assert.Equal("颜色:红色", stocks.Rows[0].Cells[0].Value);

            Box(presenter.ItemView, "拍拍T恤").Text = "拍拍T恤 新款";
            stocks.Rows[0].Cells[2].Value = 8;
            Assert.True(presenter.Update(item.Id));
            Assert.Equal("拍拍T恤 新款", _tool.GetEntityByKey<Sp_item>(item.Id).Name);
            Assert.Equal(8, _tool.GetFristEntityByWhere<Sp_sellProperty>("itemId={0}", item.Id).Nums);
        }

        [Fact]
        public void AJingDongItemOpensOnItsPageWithItsSellPropertiesAndDescription()
        {
            Sys_shop shop = _site.Shell.Insert(new Sys_shop { Name = "京东店铺", Sysid = 9 });
            Sp_item item = _tool.Insert(new Sp_item { Shopid = shop.Id, Sysid = 9, Del = 0, State = 1, Name = "京东T恤", Price = 49, Nums = 6 });
            _tool.Insert(new Sp_jdItem { Itemid = item.Id, Itemname = "京东T恤", Jdprice = 49, Stocknum = 6 });
            _tool.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>京东描述</p>" });
            _tool.Insert(new Sp_sysSort { Itemid = item.Id, Syssortid = ModuleSite.SortId, Syssortname = "T恤" });
            _tool.Insert(new Sp_sellProperty { Itemid = item.Id, Sellproinfos = "1:1", Price = 49, Nums = 6 });

            IItemPresenter presenter = ObjectGetter.GetPresenterByName<IItemPresenter>("Item_Jingdong");
            presenter.ToolCode = ModuleSite.ToolCode;
            presenter.Start(shop, false);
            presenter.FillView(item.Id);

            Assert.Equal("<p>京东描述</p>", ((IItemJingDongPresenter)presenter).BodyHtml);
            Assert.Contains(Controls(presenter.ItemView), c => c.Text == "京东T恤");
            Assert.Equal(item.Id, ((IItemJingDongPresenter)presenter).GetMainPicJingDongViewEntity().ItemId);
        }

        /// <summary>
        /// The JD property page of a category that has no properties (its grid stays empty) still hands back
        /// the item's category and shop categories.
        /// </summary>
        [Fact]
        public void TheJingDongPropertiesOfACategoryWithoutPropertiesKeepTheCategoryAndShopCategories()
        {
            Sys_shop shop = _site.Shell.Insert(new Sys_shop { Name = "京东店铺", Sysid = 9 });
            Sys_shopSort shopSort = _site.Shell.Insert(new Sys_shopSort { Shopid = shop.Id, Sortname = "夏季新品" });
            Sp_sysSort sort = new Sp_sysSort { Syssortid = ModuleSite.SortId, Syssortname = "T恤" };
            View.PropertyJingDongView view = new View.PropertyJingDongView();
            view.LoadProperty(new ViewEntity.PropertyJingDongViewEntity { ShopId = shop.Id, SysSort = sort, SpShopSortIdList = new List<int> { shopSort.Id } });

            ViewEntity.PropertyJingDongViewEntity entity = view.GetPropertyViewEntity();
            Assert.Same(sort, entity.SysSort);
            Assert.Equal(new[] { shopSort.Id }, entity.SpShopSortIdList);
        }

        [Fact]
        public void ATmallItemOpensOnItsPageWithItsCategorysTmallRulesAndItsEditedTitleAndSkuPriceAreSaved()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":8201,\"nick\":\"tmshop\",\"type\":\"B\",\"session\":\"TOKEN8201\"}]");
                market.Put("taobao", "itemrules", new JArray(new JObject { ["category_id"] = "16", ["add_item_rule"] = "<itemRule>"
                    + string.Concat("title price quantity outer_id description short_title sell_point item_status item_type stuff_status auction_point has_warranty valid_thru".Split(' ').Select(f => "<field id=\"" + f + "\" name=\"" + f + "\" type=\"input\"/>"))
                    + "<field id=\"prop_20000\" name=\"品牌\" type=\"singleCheck\"><options><option displayName=\"Nike\" value=\"3223\"/></options></field></itemRule>" }).ToString());
                // the shell's marketplace clients, as ProgramPresenter.InitialToolServer hands them on
                string toolDb = ToolServer.GetDbConnString(ModuleSite.ToolCode);
                MethodInfo initial = typeof(ToolServer).GetMethod("Initial");
                initial.Invoke(null, initial.GetParameters().Select(p => ObjectGetter.Container.IsRegistered(p.ParameterType) ? ObjectGetter.Container.Resolve(p.ParameterType) : null).ToArray());
                ToolServer.SetDdConnString(ModuleSite.ToolCode, toolDb);
                _site.Shell.InsertOrUpdateByKey(new Sys_sysSort { Id = ModuleSite.SortId, Sysid = 1, Name = "T恤", Path = "女装", Keys = "16" });
                Sys_shop shop = _site.Shell.Insert(new Sys_shop { Name = "天猫店", Sysid = 1, Istmall = 1, Username = "tmshop", Remark = "tmshop", Authcode = RijndaelCrypt.EncryptTo("TOKEN8201"),
                    R2_expires_in = DateTime.Now.AddDays(30), W2_expires_in = DateTime.Now.AddDays(30) });
                Sp_item item = _tool.Insert(new Sp_item { Shopid = shop.Id, Sysid = 1, Del = 0, State = 1, Name = "天猫T恤", Neworold = "5", Province = "浙江", City = "杭州",
                    Selltype = "b", Price = 59, Nums = 10, Shipway = "1", Useshiptpl = "false", Onsell = "0", SellPoint = "" });
                _tool.Insert(new Sp_sysSort { Itemid = item.Id, Syssortid = ModuleSite.SortId, Syssortname = "T恤", Syssortpath = "女装" });
                _tool.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>全棉面料，透气舒适</p>" });
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, "pic"));
                using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(8, 8))
                {
                    picture.Save(Path.Combine(Application.StartupPath, "pic", "tmall.png"));
                }
                _tool.Insert(new Sp_pictures { Itemid = item.Id, Picindex = 0, Url = "http://img.example/tmall.png", Localpath = "pic/tmall.png" });
                _tool.Insert(new Sp_property { Itemid = item.Id, Propertyid = 20000, Value = "20000:3223", Issellpro = 0 });
                _tool.Insert(new Sp_sellProperty { Itemid = item.Id, Sellproinfos = "1627207:28320:颜色分类:白色|20509:28314:尺码:M", Price = 59, Nums = 4, Code = "TM-W-M" });
                _tool.Insert(new Sp_sellProperty { Itemid = item.Id, Sellproinfos = "1627207:28320:颜色分类:白色|20509:28315:尺码:L", Price = 59, Nums = 6, Code = "TM-W-L" });

                IItemPresenter presenter = ObjectGetter.GetPresenterByName<IItemPresenter>("Item_Tmall");
                presenter.ToolCode = ModuleSite.ToolCode;
                presenter.Start(shop, false);
                presenter.FillView(item.Id);

                // the property named by the category's Tmall rules from the stand-in; the SKUs of white in M and L
                DataGridView properties = Controls(presenter.ItemView).OfType<DataGridView>().Single(g => g.Columns.Count == 2 && g.Columns[0].HeaderText == "属性");
                Assert.Equal("品牌", properties.Rows[0].Cells[0].Value);
                DataGridView skus = Controls(presenter.ItemView).OfType<DataGridView>().Single(g => g.Name == "dgvSell");
                Assert.Equal(new[] { "M", "L" }, skus.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Size"].Value));
                Assert.Equal("TM-W-L", skus.Rows[1].Cells["skuOuterId"].Value);

                Box(presenter.ItemView, "天猫T恤").Text = "天猫T恤 新款";
                skus.Rows[1].Cells["Price"].Value = 69m;
                Assert.True(presenter.Update(item.Id));
                Assert.Equal("天猫T恤 新款", _tool.GetEntityByKey<Sp_item>(item.Id).Name);
                Sp_sellProperty large = _tool.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", item.Id).Single(p => p.Code == "TM-W-L");
                Assert.Equal(69m, large.Price);
                Assert.Equal("1627207:28320:颜色分类:白色|20509:28315:尺码:L", large.Sellproinfos);
            }
        }

        private static Form View(object presenter)
        {
            return (Form)presenter.GetType().GetField("_view", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(presenter);
        }

        /// <summary>
        /// What the user does once the dialog is up.
        /// </summary>
        private static Exception[] OnShown(Form view, Action action)
        {
            Exception[] error = new Exception[1];
            view.Shown += (s, e) => view.BeginInvoke(new Action(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error[0] = ex;
                }
                view.Close();
            }));
            return error;
        }

        [Fact]
        public void TheDescriptionEditorHandsBackTheEditedDescriptionAndClearsLinks()
        {
            IEditDescPresenter editor = Presenter<IEditDescPresenter>();
            string edited = null;
            editor.EditComplete += desc => edited = desc;
            Form view = View(editor);
            Exception[] error = OnShown(view, editor.OnOK);
            editor.ShowView("<p>全棉面料</p>");
            Assert.Null(error[0]);
            Assert.Equal("<p>全棉面料</p>", edited);

            IDescPresenter desc = Presenter<IDescPresenter>();
            desc.BodyHtml = "<p><a href=\"http://shop.example\">全棉</a>面料</p>";
            desc.OnClearATag();
            Assert.DoesNotContain("<a", desc.BodyHtml);
            Assert.Contains("面料", desc.BodyHtml);
        }

        [Fact]
        public void ItemsOfTwoShopsEditedInOneFormAreEachSavedUnderTheirOwnShop()
        {
            Sys_shop first = _site.Shell.Insert(new Sys_shop { Name = "一店", Sysid = 1 });
            Sys_shop second = _site.Shell.Insert(new Sys_shop { Name = "二店", Sysid = 1 });
            int[] ids = new[] { first, second }.Select(shop =>
            {
                Sp_item item = _tool.Insert(new Sp_item { Shopid = shop.Id, Sysid = 1, Del = 0, State = 1, Name = shop.Name + "T恤", Neworold = "5", Province = "浙江", City = "杭州",
                    Selltype = "b", Price = 59, Nums = 10, Shipway = "1", Useshiptpl = "false", Onsell = "0", SellPoint = "" });
                _tool.Insert(new Sp_sysSort { Itemid = item.Id, Syssortid = ModuleSite.SortId, Syssortname = "T恤", Syssortpath = "女装" });
                _tool.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>全棉面料</p>" });
                _tool.Insert(new Sp_pictures { Itemid = item.Id, Picindex = 0, Url = "http://img.example/1.jpg" });
                return item.Id;
            }).ToArray();
            IItemFormPresenter presenter = Presenter<IItemFormPresenter>();
            IList<int> saved = null;
            presenter.ItemEditComplete += list => saved = list.ToList();
            Form view = (Form)presenter.GetType().GetField("_itemFormView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter);
            Exception[] error = OnShown(view, () => { presenter.OnViewNext(); presenter.OnSaveItem(false); });

            presenter.ModifyItemList(ids, null, ids[0], false);

            Assert.Null(error[0]);
            Assert.Equal(new[] { ids[1] }, saved);
            Assert.Equal(second.Id, _tool.GetEntityByKey<Sp_item>(ids[1]).Shopid);
        }

        [Fact]
        public void LinksInTableCellsOfADescriptionFragmentAreCleared()
        {
            IDescPresenter desc = Presenter<IDescPresenter>();
            desc.BodyHtml = "<td><a href=\"http://shop.example\">全棉</a>面料</td>";
            desc.OnClearATag();
            Assert.DoesNotContain("<a", desc.BodyHtml);
            Assert.Contains("面料", desc.BodyHtml);
        }

        [Fact]
        public void APaipaiItemsColoursAndSizesAreItsCustomPropertiesAndAreReplacedTogether()
        {
            Sp_item item = _tool.Insert(new Sp_item { Sysid = 2, Name = "拍拍T恤", Del = 0 });
            _tool.Insert(new Sp_customProperty { Itemid = item.Id, Custompropertyname = "颜色", AllowPic = 1 });
            _tool.Insert(new Sp_customProperty { Itemid = item.Id, Custompropertyname = "尺码", AllowPic = 0 });
            _tool.Insert(new Sp_customPropertyValue { Itemid = item.Id, Custompropertyname = "颜色", Custompropertyvalue = "红色", Custompropertyvalueid = "28326" });
            _tool.Insert(new Sp_customPropertyValue { Itemid = item.Id, Custompropertyname = "尺码", Custompropertyvalue = "XL", Custompropertyvalueid = "28317" });
            ITranPaipaiSellPropPresenter presenter = Presenter<ITranPaipaiSellPropPresenter>();

            Assert.Equal("红色", presenter.GetOldProductColor(item.Id).Single().Custompropertyvalue);
            Assert.Equal("XL", presenter.GetOldSizePropList(item.Id).Single().Custompropertyvalue);
            Assert.Equal("28326", presenter.GetColorValueId(item.Id, "红色"));
            Assert.Null(presenter.GetColorValueId(item.Id, "蓝色"));

            presenter.SaveChangeProductSellProperty(new[] { new Sp_customPropertyValue { Custompropertyname = "颜色", Custompropertyvalue = "蓝色" } },
                new[] { new Sp_customPropertyValue { Custompropertyname = "尺码", Custompropertyvalue = "L" }, new Sp_customPropertyValue { Custompropertyname = "尺码", Custompropertyvalue = "M" } }, item.Id);
            Assert.Equal(new[] { "蓝色" }, presenter.GetOldProductColor(item.Id).Select(v => v.Custompropertyvalue));
            Assert.Equal(new[] { "L", "M" }, presenter.GetOldSizePropList(item.Id).Select(v => v.Custompropertyvalue).OrderBy(v => v));
        }

        [Fact]
        public void TmallProductsAreEditedOneAfterAnotherAndTheEditedOnesReported()
        {
            Cp_item first = _tool.Insert(new Cp_item { ItemId = 1 });
            Cp_item second = _tool.Insert(new Cp_item { ItemId = 2 });
            IProductTmallPresenter presenter = Presenter<IProductTmallPresenter>();
            IList<int> reported = null;
            presenter.ItemEditComplete += ids => reported = ids.ToList();
            Form view = View(presenter);
            Func<Cp_item> shown = () => (Cp_item)((PropertyGrid)view.Controls[0]).SelectedObject;
            Exception[] error = OnShown(view, () => { presenter.Save(true, shown()); presenter.Save(true, shown()); });

            presenter.InitializeProductProperty(new[] { first.Id, second.Id }, first.Id, false);

            Assert.Null(error[0]);
            Assert.Equal(new[] { first.Id, second.Id }, reported);
        }

        public void Dispose()
        {
            _site.Dispose();
        }
    }
}
