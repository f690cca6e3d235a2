// Renrafen.Tool.ComModule.Import.Service.ImportParse*Service: one data-package row (column name -> value) into the tool's item tables, for 淘宝助理4/5, 拍拍 and 阿里巴巴 files (the columns the export module writes); missing from the part, written from ImportPackageService.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.IDao;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Import.Service
{
    /// <summary>
    /// 导入解析基类：各平台的列名不同，做法相同
    /// </summary>
    public abstract class ImportParseBaseService : IImportParseService
    {
        protected IImportPackageDao _importPackageDao;

        protected ImportParseBaseService(IImportPackageDao importPackageDao)
        {
            _importPackageDao = importPackageDao;
        }

        /// <summary>
        /// 列名：名称、价格、数量、商家编码、描述、类目、属性、销售属性、数字ID
        /// </summary>
        protected abstract string NameColumn { get; }
        protected abstract string PriceColumn { get; }
        protected abstract string NumsColumn { get; }
        protected virtual string CodeColumn { get { return "商家编码"; } }
        protected abstract string ContentColumn { get; }
        protected abstract string SortColumn { get; }
        protected abstract string PropertyColumn { get; }
        protected abstract string SkuColumn { get; }
        protected abstract string OnlineKeyColumn { get; }

        /// <summary>
        /// 图片（本地文件名，不含扩展名的按 .tbi）
        /// </summary>
        protected abstract IList<string> GetPictureNames(Dictionary<string, string> dic);

        protected static string Get(Dictionary<string, string> dic, string column)
        {
            string value;
            return column != null && dic.TryGetValue(column, out value) && value != null ? value.Trim() : string.Empty;
        }

        protected static decimal? GetDecimal(Dictionary<string, string> dic, string column)
        {
            decimal value;
            return decimal.TryParse(Get(dic, column), out value) ? value : (decimal?)null;
        }

        protected static int? GetInt(Dictionary<string, string> dic, string column)
        {
            decimal? value = GetDecimal(dic, column);
            return value.HasValue ? (int)value.Value : (int?)null;
        }

        public virtual ProductItem ConvertDicToProduct(SysEnum sysEnum, Dictionary<string, string> dic, string sourcePhotoFolder)
        {
            ProductItem product = new ProductItem();
            product.SysId = (int)sysEnum;
            product.Name = Get(dic, NameColumn);
            product.Price = GetDecimal(dic, PriceColumn);
            product.Nums = GetInt(dic, NumsColumn);
            product.Code = Get(dic, CodeColumn);
            product.Content = Get(dic, ContentColumn);
            product.OnlineKey = Get(dic, OnlineKeyColumn);
            product.OnSell = "0";
            return product;
        }

        public virtual Sp_ixvonexItem ConvertDicToAliItem(Dictionary<string, string> dic)
        {
            return new Sp_ixvonexItem();
        }

        /// <summary>
        /// 图片复制到临时目录（同一源文件只复制一次），记为商品图片，按序号
        /// </summary>
        public void ConvertAndSavePhoto(Dictionary<string, string> dic, int productId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> imgSaveNameCache)
        {
            IList<string> names = GetPictureNames(dic);
            for (int i = 0; i < names.Count; i++)
            {
                string name = Path.HasExtension(names[i]) ? names[i] : names[i] + ".tbi";
                string source = Path.Combine(sourcePhotoFolder, name);
                string target;
                if (!imgSaveNameCache.TryGetValue(source, out target))
                {
                    if (!File.Exists(source))
                    {
                        continue;
                    }
                    Directory.CreateDirectory(tempPhotoFolder);
                    target = Path.Combine(tempPhotoFolder, Path.GetFileNameWithoutExtension(name) + ".jpg");
                    File.Copy(source, target, true);
                    imgSaveNameCache[source] = target;
                }
                Sp_pictures picture = new Sp_pictures();
                picture.Itemid = productId;
                picture.Picindex = i;
                picture.Localpath = target.Substring(AppConfig.CurrentDomainDirectory.Length); // relative to the program's folder, as the item check and the upload read it
                _importPackageDao.AddPicture(picture);
            }
        }

        public void NewConvertAndSavePhoto(Dictionary<string, string> dic, int productId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> imgSaveNameCache)
        {
            ConvertAndSavePhoto(dic, productId, sourcePhotoFolder, tempPhotoFolder, imgSaveNameCache);
        }

        /// <summary>
        /// 类目列的类目（平台的类目编号）记为商品的平台类目
        /// </summary>
        public void ConvertAndSaveSort(int productId, Dictionary<string, string> dic, SysEnum sysEnum)
        {
            string keys = Get(dic, SortColumn);
            if (string.IsNullOrEmpty(keys))
            {
                return;
            }
            Sys_sysSort sort = ToolServer.ProductData.GetSortBySysIdAndKeys((int)sysEnum, keys);
            if (sort == null)
            {
                return;
            }
            Sp_sysSort sysSort = new Sp_sysSort();
            sysSort.Itemid = productId;
            sysSort.Syssortid = sort.Id;
            _importPackageDao.AddSysSort(sysSort);
        }

        /// <summary>
        /// 属性 pid:vid;pid:vid 逐个记下；销售属性 价格:数量:商家编码:pid:vid;pid:vid; 每组一条
        /// </summary>
        public void ConvertAndSaveProperty(SysEnum sysEnum, Dictionary<string, string> dic, int productId, string sourcePhotoFolder)
        {
            foreach (string keys in Get(dic, PropertyColumn).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Sp_property property = new Sp_property();
                property.Itemid = productId;
                property.Sysid = (int)sysEnum;
                property.Propertyid = DataConvert.ToInt(keys.Split(':')[0]);
                property.Propertykeys = keys;
                _importPackageDao.AddProperty(property);
            }
            Sp_sellProperty sku = null;
            foreach (string part in Get(dic, SkuColumn).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = part.Split(':');
                if (fields.Length >= 5)
                {
                    AddSellProperty(sku);
                    sku = new Sp_sellProperty();
                    sku.Itemid = productId;
                    sku.Sysid = (int)sysEnum;
                    sku.Price = DataConvert.ToDecimal(fields[0]);
                    sku.Nums = DataConvert.ToInt(fields[1]);
                    sku.Code = fields[2];
                    sku.Sellproinfos = fields[3] + ":" + fields[4];
                }
                else if (sku != null)
                {
                    sku.Sellproinfos += ";" + part;
                }
            }
            AddSellProperty(sku);
        }

        private void AddSellProperty(Sp_sellProperty sku)
        {
            if (sku != null)
            {
                sku.Modifytime = DateTime.Now;
                _importPackageDao.AddSellProperty(sku);
            }
        }
    }

    /// <summary>
    /// 淘宝助理4
    /// </summary>
    public class ImportParseTaobaoService : ImportParseBaseService
    {
        public ImportParseTaobaoService(IImportPackageDao importPackageDao) : base(importPackageDao) { }

        protected override string NameColumn { get { return "宝贝名称"; } }
        protected override string PriceColumn { get { return "宝贝价格"; } }
        protected override string NumsColumn { get { return "宝贝数量"; } }
        protected override string ContentColumn { get { return "宝贝描述"; } }
        protected override string SortColumn { get { return "宝贝类目"; } }
        protected override string PropertyColumn { get { return "宝贝属性"; } }
        protected override string SkuColumn { get { return "销售属性组合"; } }
        protected override string OnlineKeyColumn { get { return "数字ID"; } }

        public override ProductItem ConvertDicToProduct(SysEnum sysEnum, Dictionary<string, string> dic, string sourcePhotoFolder)
        {
            ProductItem product = base.ConvertDicToProduct(sysEnum, dic, sourcePhotoFolder);
            product.ShopSortIds = Get(dic, "店铺类目");
            product.NewOrOld = Get(dic, "新旧程度");
            product.Province = Get(dic, "省");
            product.ProvinceName = Get(dic, "省");
            product.City = Get(dic, "城市");
            product.SellType = Get(dic, "出售方式");
            product.PriceRise = GetDecimal(dic, "加价幅度");
            product.validDate = Get(dic, "有效期");
            product.ShipWay = Get(dic, "运费承担");
            product.ShipSlow = GetDecimal(dic, "平邮");
            product.ShipEMS = GetDecimal(dic, "EMS");
            product.ShipFast = GetDecimal(dic, "快递");
            product.ShipTplId = GetInt(dic, "邮费模版ID");
            product.PayType = Get(dic, "付款方式");
            product.IsTicket = Get(dic, "发票");
            product.IsRepair = Get(dic, "保修");
            product.IsAutoPub = Get(dic, "自动重发");
            product.IsRmd = Get(dic, "橱窗推荐");
            product.Discount = Get(dic, "会员打折");
            DateTime onSellDate;
            product.OnSellDate = DateTime.TryParse(Get(dic, "开始时间"), out onSellDate) ? onSellDate : (DateTime?)null;
            product.OnSell = Get(dic, "放入仓库") == "1" ? "2" : (product.OnSellDate.HasValue ? "1" : "0"); // 2 仓库中, 1 定时上架, 0 立即上架 (as the upload reads it)
            product.SubStock = Get(dic, "库存类型");
            product.BarCode = Get(dic, "商品条形码");
            product.SellPoint = Get(dic, "宝贝卖点");
            product.ItemWeight = Get(dic, "物流重量");
            product.WirelessDesc = Get(dic, "无线详情");
            return product;
        }

        /// <summary>
        /// 新图片：名称:1:序号:|;名称:1:序号:|;
        /// </summary>
        protected override IList<string> GetPictureNames(Dictionary<string, string> dic)
        {
            return Get(dic, "新图片").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(':')[0]).Where(n => n.Length > 0).ToList();
        }
    }

    /// <summary>
    /// 淘宝助理5：列名与淘宝助理4相同（文件前有版本行和英文列名行，读文件时已跳过）
    /// </summary>
    public class ImportParseTaobao5Service : ImportParseTaobaoService
    {
        public ImportParseTaobao5Service(IImportPackageDao importPackageDao) : base(importPackageDao) { }
    }

    /// <summary>
    /// 拍拍
    /// </summary>
    public class ImportParsePaipaiService : ImportParseBaseService
    {
        public ImportParsePaipaiService(IImportPackageDao importPackageDao) : base(importPackageDao) { }

        protected override string NameColumn { get { return "商品名称"; } }
        protected override string PriceColumn { get { return "价格"; } }
        protected override string NumsColumn { get { return "商品数量"; } }
        protected override string ContentColumn { get { return "商品详情"; } }
        protected override string SortColumn { get { return "商品类目"; } }
        protected override string PropertyColumn { get { return "属性"; } }
        protected override string SkuColumn { get { return "库存属性"; } }
        protected override string OnlineKeyColumn { get { return "产品ID"; } }

        protected override IList<string> GetPictureNames(Dictionary<string, string> dic)
        {
            return new[] { "图片", "图片2", "图片3", "图片4", "图片5" }.Select(c => Get(dic, c)).Where(n => n.Length > 0).ToList();
        }
    }

    /// <summary>
    /// 阿里巴巴
    /// </summary>
    public class ImportParseIxvonexService : ImportParseBaseService
    {
        public ImportParseIxvonexService(IImportPackageDao importPackageDao) : base(importPackageDao) { }

        protected override string NameColumn { get { return "标题"; } }
        protected override string PriceColumn { get { return "单价"; } }
        protected override string NumsColumn { get { return "可售数量"; } }
        protected override string CodeColumn { get { return null; } }
        protected override string ContentColumn { get { return "产品详情"; } }
        protected override string SortColumn { get { return "类目"; } }
        protected override string PropertyColumn { get { return "产品属性"; } }
        protected override string SkuColumn { get { return "SKU属性"; } }
        protected override string OnlineKeyColumn { get { return "产品ID"; } }

        protected override IList<string> GetPictureNames(Dictionary<string, string> dic)
        {
            return Get(dic, "产品图片").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(':')[0]).Where(n => n.Length > 0).ToList();
        }

        public override Sp_ixvonexItem ConvertDicToAliItem(Dictionary<string, string> dic)
        {
            Sp_ixvonexItem item = new Sp_ixvonexItem();
            item.Offerid = DataConvert.ToLong(Get(dic, "产品ID"));
            item.Priceranges = Get(dic, "价格区间");
            item.Productunitweight = DataConvert.ToLong(Get(dic, "单位重量"));
            item.Skuarray = Get(dic, "SKU属性");
            item.Productfeaturelist = Get(dic, "产品属性");
            item.Imagelist = Get(dic, "产品图片");
            item.Isoffersupportonlinetrade = Get(dic, "是否支持网上交易") == "1";
            item.Issupportmix = Get(dic, "是否支持混批") == "1";
            item.Isskuoffer = Get(dic, "是否SKU信息") == "1";
            item.Isskutradesupported = Get(dic, "是否规格报价") == "1";
            item.Isprocessingoffer = Get(dic, "是否加工定制") == "1";
            item.Ispriceauthoffer = Get(dic, "是否价格授权") == "1";
            item.Ispicauthoffer = Get(dic, "是否图片授权") == "1";
            return item;
        }
    }
}
