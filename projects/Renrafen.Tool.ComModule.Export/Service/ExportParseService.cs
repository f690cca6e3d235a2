// Renrafen.Tool.ComModule.Export.Service.ExportParse*Service: one item as one row of a platform's data-package file (淘宝助理4/5, 拍拍, 阿里巴巴), written from ExportPackageService (its column headers) and the Dao; missing from the part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.IDao;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;

namespace Renrafen.Tool.ComModule.Export.Service
{
    /// <summary>
    /// 导出数据解析基类：按列名取值，按平台的列顺序成行
    /// </summary>
    public abstract class ExportParseBaseService : CommonBaseService, IExportParseService
    {
        protected IExportPackageDao _exportPackageDao;

        protected ExportParseBaseService(IExportPackageDao exportPackageDao)
        {
            _exportPackageDao = exportPackageDao;
            RegisterDao(_exportPackageDao);
        }

        /// <summary>
        /// 平台文件的列（与表头同序）
        /// </summary>
        protected abstract string[] Columns { get; }

        /// <summary>
        /// 商品的各列值（列名 -> 值）
        /// </summary>
        protected abstract Dictionary<string, string> GetValues(ProductItem item, string photoPath);

        public string[] ConvertProductToDic(ProductItem item, string photoPath)
        {
            Dictionary<string, string> values = GetValues(item, photoPath);
            return Columns.Select(c => values.ContainsKey(c) ? values[c] ?? string.Empty : string.Empty).ToArray();
        }

        protected static string Text(object value)
        {
            return DataConvert.ToString(value);
        }

        /// <summary>
        /// 属性串 pid:vid;pid:vid
        /// </summary>
        protected string GetCateProps(ProductItem item)
        {
            return string.Join(";", _exportPackageDao.GetPropertyByPrdIdAndSysId(item.Id, item.SysId).Where(p => !string.IsNullOrEmpty(p.Propertykeys)).Select(p => p.Propertykeys).ToArray());
        }

        /// <summary>
        /// 销售属性组合 价格:数量:商家编码:pid:vid;pid:vid;
        /// </summary>
        protected string GetSkuProps(ProductItem item)
        {
            return string.Concat(_exportPackageDao.GetSellProperty(item.Id, item.SysId).Select(s => Text(s.Price) + ":" + s.Nums + ":" + s.Code + ":" + s.Sellproinfos + ";").ToArray());
        }

        /// <summary>
        /// 商品图片：本地图片复制到图片目录（名称.tbi），返回 名称:1:序号:|; 串
        /// </summary>
        protected string CopyPictures(ProductItem item, string photoPath, out IList<Sp_pictures> pictures)
        {
            pictures = _exportPackageDao.GetPhotos(item.Id);
            string result = string.Empty;
            foreach (Sp_pictures picture in pictures)
            {
                if (string.IsNullOrEmpty(picture.Localpath) || !File.Exists(picture.Localpath))
                {
                    continue;
                }
                string name = item.Id + "_" + picture.Picindex;
                File.Copy(picture.Localpath, Path.Combine(photoPath, name + ".tbi"), true);
                result += name + ":1:" + picture.Picindex + ":|;";
            }
            return result;
        }
    }

    /// <summary>
    /// 淘宝助理4
    /// </summary>
    public class ExportParseTaobaoService : ExportParseBaseService
    {
        public ExportParseTaobaoService(IExportPackageDao exportPackageDao) : base(exportPackageDao) { }

        protected override string[] Columns
        {
            get
            {
                return new string[] { "宝贝名称","宝贝类目","店铺类目","新旧程度","省","城市","出售方式","宝贝价格","加价幅度","宝贝数量","有效期","运费承担"
                    ,"平邮","EMS","快递","付款方式","支付宝","发票","保修","自动重发","放入仓库","橱窗推荐","开始时间"
                    ,"心情故事","宝贝描述","宝贝图片","宝贝属性","团购价","最小团购件数","邮费模版ID","会员打折"
                    ,"修改时间","上传状态","图片状态","返点比例","新图片","视频","销售属性组合"
                    ,"用户输入ID串","用户输入名-值对","商家编码","销售属性别名","代充类型","宝贝编号","数字ID","采购地","库存类型", "国家地区", "商品条形码", "宝贝卖点" };
            }
        }

        protected override Dictionary<string, string> GetValues(ProductItem item, string photoPath)
        {
            IList<Sp_pictures> pictures;
            Dictionary<string, string> v = new Dictionary<string, string>();
            v["宝贝名称"] = item.Name;
            v["宝贝类目"] = _exportPackageDao.GetSortKeyBySortId(item.SysId, item.SysSortId);
            v["店铺类目"] = item.ShopSortIds;
            v["新旧程度"] = Text(item.NewOrOld);
            v["省"] = item.ProvinceName;
            v["城市"] = item.CityName;
            v["出售方式"] = item.SellType;
            v["宝贝价格"] = Text(item.Price);
            v["加价幅度"] = Text(item.PriceRise);
            v["宝贝数量"] = Text(item.Nums);
            v["有效期"] = Text(item.validDate);
            v["运费承担"] = Text(item.ShipWay);
            v["平邮"] = Text(item.ShipSlow);
            v["EMS"] = Text(item.ShipEMS);
            v["快递"] = Text(item.ShipFast);
            v["付款方式"] = item.PayType;
            v["发票"] = Text(item.IsTicket);
            v["保修"] = Text(item.IsRepair);
            v["自动重发"] = Text(item.IsAutoPub);
            v["放入仓库"] = item.OnSell == "1" ? "0" : "1";
            v["橱窗推荐"] = Text(item.IsRmd);
            v["开始时间"] = item.OnSellDate == DateTime.MinValue ? string.Empty : item.OnSellDate.ToString("yyyy-MM-dd HH:mm:ss");
            v["宝贝描述"] = item.Content;
            v["宝贝属性"] = GetCateProps(item);
            v["邮费模版ID"] = Text(item.ShipTplId);
            v["会员打折"] = Text(item.Discount);
            v["修改时间"] = item.ModifyDate == DateTime.MinValue ? string.Empty : item.ModifyDate.ToString("yyyy-MM-dd HH:mm:ss");
            v["新图片"] = CopyPictures(item, photoPath, out pictures);
            v["销售属性组合"] = GetSkuProps(item);
            v["商家编码"] = item.Code;
            v["宝贝编号"] = item.OnlineKey;
            v["数字ID"] = item.OnlineKey;
            v["库存类型"] = item.SubStock;
            v["商品条形码"] = item.BarCode;
            v["宝贝卖点"] = item.SellPoint;
            v["本地ID"] = Text(item.Id);
            v["无线详情"] = item.IsExportWirelessDesc ? item.Wirelessdesc : string.Empty;
            v["物流重量"] = item.ItemWeight;
            return v;
        }
    }

    /// <summary>
    /// 淘宝助理5：淘宝助理4的值，淘宝助理5的列
    /// </summary>
    public class ExportParseTaobao5Service : ExportParseTaobaoService
    {
        public ExportParseTaobao5Service(IExportPackageDao exportPackageDao) : base(exportPackageDao) { }

        protected override string[] Columns
        {
            get
            {
                return new string[] { "宝贝名称","宝贝类目","店铺类目","新旧程度","省","城市","出售方式","宝贝价格","加价幅度","宝贝数量","有效期","运费承担"
                    ,"平邮","EMS","快递","发票","保修","放入仓库","橱窗推荐","开始时间","宝贝描述","宝贝属性","邮费模版ID","会员打折"
                    ,"修改时间","上传状态","图片状态","返点比例","新图片","视频","销售属性组合","用户输入ID串","用户输入名-值对",
                    "商家编码","销售属性别名","代充类型","数字ID","本地ID","宝贝分类", "账户名称", "宝贝状态", "闪电发货", "新品", "食品专项", "库存计数", "物流体积","物流重量","采购地","库存类型", "国家地区", "无线详情", "商品条形码", "宝贝卖点" };
            }
        }
    }

    /// <summary>
    /// 拍拍
    /// </summary>
    public class ExportParsePaipaiService : ExportParseBaseService
    {
        public ExportParsePaipaiService(IExportPackageDao exportPackageDao) : base(exportPackageDao) { }

        protected override string[] Columns
        {
            get
            {
                return new string[] {"id","商品名称","出售方式","商品类目","店铺类目","商品数量","商品重量","有效期","定时上架","新旧程度","价格","加价幅度"
                    ,"省","市","运费承担","平邮","快递","EMS","购买限制","付款方式","有发票","有保修","支持财付通","自动重发","错误原因","图片"
                    ,"图片2","图片3","图片4","图片5","商品详情","上架选项","皮肤风格","属性","诚保","假一陪三","橱窗","库存属性","产品ID","商家编码","版本"};
            }
        }

        protected override Dictionary<string, string> GetValues(ProductItem item, string photoPath)
        {
            IList<Sp_pictures> pictures;
            CopyPictures(item, photoPath, out pictures);
            string[] names = pictures.Where(p => !string.IsNullOrEmpty(p.Localpath) && File.Exists(p.Localpath)).Select(p => item.Id + "_" + p.Picindex + ".tbi").ToArray();
            Dictionary<string, string> v = new Dictionary<string, string>();
            v["id"] = Text(item.Id);
            v["商品名称"] = item.Name;
            v["出售方式"] = item.SellType;
            v["商品类目"] = _exportPackageDao.GetSortKeyBySortId(item.SysId, item.SysSortId);
            v["店铺类目"] = item.ShopSortIds;
            v["商品数量"] = Text(item.Nums);
            v["商品重量"] = item.ItemWeight;
            v["有效期"] = Text(item.validDate);
            v["新旧程度"] = Text(item.NewOrOld);
            v["价格"] = Text(item.Price);
            v["加价幅度"] = Text(item.PriceRise);
            v["省"] = item.ProvinceName;
            v["市"] = item.CityName;
            v["运费承担"] = Text(item.ShipWay);
            v["平邮"] = Text(item.ShipSlow);
            v["快递"] = Text(item.ShipFast);
            v["EMS"] = Text(item.ShipEMS);
            v["购买限制"] = Text(item.LimitNums);
            v["付款方式"] = item.PayType;
            v["有发票"] = Text(item.IsTicket);
            v["有保修"] = Text(item.IsRepair);
            v["自动重发"] = Text(item.IsAutoPub);
            for (int i = 0; i < 5; i++)
            {
                v[i == 0 ? "图片" : "图片" + (i + 1)] = i < names.Length ? names[i] : string.Empty;
            }
            v["商品详情"] = item.Content;
            v["上架选项"] = Text(item.OnSell);
            v["属性"] = GetCateProps(item);
            v["橱窗"] = Text(item.IsRmd);
            v["库存属性"] = GetSkuProps(item);
            v["产品ID"] = item.OnlineKey;
            v["商家编码"] = item.Code;
            return v;
        }
    }

    /// <summary>
    /// 阿里巴巴
    /// </summary>
    public class ExportParseIxvonexService : ExportParseBaseService
    {
        public ExportParseIxvonexService(IExportPackageDao exportPackageDao) : base(exportPackageDao) { }

        protected override string[] Columns
        {
            get
            {
                return new string[] { "产品ID","标题","类目","产品图片","发货地址","运费设置","有效期","产品详情","产品详情（sub）","产品属性","SKU属性","单位重量","供货总量","可售数量","价格区间","单价",
                    "是否支持网上交易","是否支持混批","是否SKU信息","是否规格报价","是否加工定制","是否价格授权","是否图片授权"};
            }
        }

        protected override Dictionary<string, string> GetValues(ProductItem item, string photoPath)
        {
            IList<Sp_pictures> pictures;
            Dictionary<string, string> v = new Dictionary<string, string>();
            v["产品ID"] = item.OnlineKey;
            v["标题"] = item.Name;
            v["类目"] = _exportPackageDao.GetSortKeyBySortId(item.SysId, item.SysSortId);
            v["产品图片"] = CopyPictures(item, photoPath, out pictures);
            v["发货地址"] = item.ProvinceName + " " + item.CityName;
            v["运费设置"] = Text(item.ShipTplId);
            v["有效期"] = Text(item.validDate);
            v["产品详情"] = item.Content;
            v["产品属性"] = GetCateProps(item);
            v["SKU属性"] = GetSkuProps(item);
            v["单位重量"] = item.ItemWeight;
            v["可售数量"] = Text(item.Nums);
            v["单价"] = Text(item.Price);
            return v;
        }
    }
}
