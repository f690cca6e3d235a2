/*
 * Turns one product record into a jewelry request object whose product-type item is one category
 * object chosen by the keys string: one of eight fashion or fine jewelry kinds, or Watch.
 * TransData walks the property list once, sending each key first through a switch of attributes
 * every category shares (stones, pearls, certificate, weights, warranty) and then, if still
 * unclaimed, through the chosen category's switch. A second pass attaches the gathered stone,
 * pearl, certificate, weight, country and watch-case data. A third pass reads Sellproinfos to mark
 * variation data parent or child and fill root style, color and size fields.
 */
using System;
using System.Collections.Generic;
using AmazonSDK.DTO;
using Renrafen.Web.Common;
using Renrafen.IBaseInfo;
using AmazonSDK.Request;
using Renrafen.CommonUtil;
using CSVLib;

namespace AmazonSDK.Biz
{
    /*
     * 珠宝类顶级节点 Jewelry
     */
    public class JewelryTrans:BaseTrans  
    { 
        /// <summary>
        /// Builds the result in three ordered passes: collect property values into local objects,
        /// attach shared data to the category chosen by keys, then settle variation data and root
        /// fields from Sellproinfos. The order matters because later passes overwrite earlier ones.
        /// A TotalDiamondWeight or MetalType from Sellproinfos replaces the one from the property
        /// list, and a child parentage replaces parent. The result is returned typed as object.
        /// With a null spProductDTO or an empty property list, only the third pass runs, so the
        /// category item is attached with no attributes.
        /// </summary>
        public override object TransData(string keys, SpProductDTO spProductDTO)
        { 
            //实体生成
            AmazonSDK.Request.Jewelry tJewelry = new AmazonSDK.Request.Jewelry();

            //珠宝产品分类数据
            AmazonSDK.Request.JewelryProductType tJewelryProductType = new AmazonSDK.Request.JewelryProductType();

            //时尚类耳环基本属性赋值
            FashionEarring FashionEarringItem = new FashionEarring();

            //时尚项链/手镯/脚链属性赋值
            FashionNecklaceBraceletAnklet FashionNecklaceBraceletAnkletItem = new FashionNecklaceBraceletAnklet();

            //时尚类其他属性赋值
            FashionOther FashionOtherItem = new FashionOther();

            //时尚类戒指属性赋值
            FashionRing FashionRingItem = new FashionRing();

            //珠宝类耳环属性赋值
            FineEarring FineEarringItem = new FineEarring();

            //珠宝类项链/手镯/脚链属性赋值
            FineNecklaceBraceletAnklet FineNecklaceBraceletAncletItem = new FineNecklaceBraceletAnklet();

            //珠宝类其他属性赋值
            FineOther FineOtherItem = new FineOther();

            //珠宝类戒指属性赋值
            FineRing FineRingItem = new FineRing();

            //认证对象
            List<CertificateType> CertificateTypes=null;
            // Collects CertificateType and CertificateNumber from the shared switch for any
            // category. It is attached only for the four fine categories, and only when both
            // fields are non-empty. A record carrying a number but no type yields no certificate.
            CertificateType CertificateTypeItem = new CertificateType();

            //宝石属性赋值
            StoneType StoneTypeItem = new StoneType();

            //珍珠属性赋值
            Pearl PearlItem = new Pearl();

            //时尚类耳环变量
            FashionEarringVariationData FashionEarringVariationDataItem = new FashionEarringVariationData();

            //时尚类项链/手镯/脚链变量
            FashionNecklaceBraceletAnkletVariationData FashionNecklaceBraceletAnkletVariationDataItem = new FashionNecklaceBraceletAnkletVariationData();

            //时尚类戒指变量
            FashionRingVariationData FashionRingVariationDataItem = new FashionRingVariationData();

            //总钻石重量
            JewelryWeightDimension TotalDiamondWeight = new JewelryWeightDimension();

            //总宝石重量
            JewelryWeightDimension TotalGemWeight = new JewelryWeightDimension();

            //金属总重量
            JewelryWeightDimension TotalMetalWeight = new JewelryWeightDimension();

            //变量总钻石重量
            JewelryWeightDimension TotalWeight = new JewelryWeightDimension();

            //珠宝类耳环变量
            FineEarringVariationData FineEarringVariationDataItem = new FineEarringVariationData();

            //时尚-其它变量
            FashionOtherVariationData FashionOtherVariationDataItem = new FashionOtherVariationData();

            //珠宝类项链/手镯/脚链变量
            FineNecklaceBraceletAnkletVariationData FineNecklaceBraceletAnkletVariationDataItem = new FineNecklaceBraceletAnkletVariationData();

            //珠宝类其他变量
            FineOtherVariationData FineOtherVariationDataItem = new FineOtherVariationData();

            //珠宝类戒指变量
            FineRingVariationData FineRingVariationDataItem = new FineRingVariationData();

            //手表属性
            Watch WatchItem= new Watch();

            //手表变量
            WatchVariationData WatchVariationDataItem = new WatchVariationData();

            //手表带尺寸
            LengthDimension WatchBandWidth = new LengthDimension();

            //表壳直径
            LengthDimension WatchCaseSizeDiameter = new LengthDimension();

            //总体厚度
            LengthDimension WatchCasesizeThickness = new LengthDimension();

            //防水深度
            LengthDimension WatchWaterResistantDepth = new LengthDimension();

            //表壳属性
            List<string> WatchCaseMaterial = new List<string>();
             
            //部分变量
            bool issell = false;//是否有宝石
            // Set by any pearl key. It gates attaching PearlItem to fashion and fine categories.
            bool ispearl = false;//是否有珍珠
            // Only its emptiness is tested later. Any non-empty VariationTheme property, including
            // an unmapped one, makes the chosen category's variation data a parent in the third
            // pass.
            string VariationThemeValue = null;//填充VariationData内变量作为判断
            //珠宝赋值
            LengthDimension _Length = new LengthDimension();

            // Gathered by the shared switch. Its unit and its attachment to the stone are deferred
            // until after the loop, where a value above zero also sets issell.
            JewelryWeightDimension StoneWeight = new JewelryWeightDimension();

            #region 珠宝属性赋值
            // Without a record or properties, both this loop and the attachment pass after it are
            // skipped. Country of origin, warnings, stones, certificates and watch case material
            // are then never set, even when the record itself carries them.
            if (spProductDTO != null && spProductDTO.SpPropertyDTOList != null && spProductDTO.SpPropertyDTOList.Count > 0)
            {
                foreach (SpPropertyDTO spPropertyDTO in spProductDTO.SpPropertyDTOList)
                {
                    // Each property is handled independently. When a key appears twice, a scalar
                    // field keeps the later value; only CaseMaterialType accumulates.
                    string tSpPropertyValue = spPropertyDTO.Value;
                    // Properties with an empty value or an empty key are skipped entirely, so they
                    // neither set fields nor raise the issell or ispearl flags.
                    if (!string.IsNullOrEmpty(tSpPropertyValue) && !string.IsNullOrEmpty(spPropertyDTO.Propertykeys))
                    {
                        // Stays true only while no switch has taken the key. The shared switch
                        // runs first, so its keys (gem, pearl, certificate, weights, warranty)
                        // never reach the category switch, except a watch's GemType.
                        bool tmailvaluesisempty = true;//是否需要按分类赋值

                        // First routing stage. Any case that sets the flag false claims the key,
                        // and the category switch below then never sees it. That is why category
                        // switches need no stone, pearl or weight cases.
                        switch (spPropertyDTO.Propertykeys)
                        {
                            // For a watch, the break leaves the flag true and issell false, so
                            // GemType goes to WatchItem.GemType in the Watch switch. For jewelry
                            // categories, it lands on the shared stone instead.
                            case "GemType":
                                // A watch takes its gem type in its own switch below.
                                if (keys == "Watch")
                                {
                                    break;
                                }
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.GemType = tSpPropertyValue;
                                break;
                            case "Inscription":
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.Inscription = tSpPropertyValue;
                                break;
                            // The converted boolean is stored, and the Specified flag is set
                            // alongside so the value counts as given even when it converts to
                            // false.
                            case "LabCreated":
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.LabCreated = DataConvert.ToBoolean(tSpPropertyValue);
                                StoneTypeItem.LabCreatedSpecified = true;
                                break;
                            case "StoneClarity":
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.StoneClarity = tSpPropertyValue;
                                break;
                            case "StoneColor":
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.StoneColor = tSpPropertyValue;
                                break;
                            case "StoneCut":
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.StoneCut = tSpPropertyValue;
                                break;
                            case "StoneCulet":
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.StoneCulet = tSpPropertyValue;
                                break;
                            // The key is claimed whatever its value, but only a parsed value above
                            // zero is stored and raises issell. Example: "62.5" sets 62.5 and the
                            // flag; "0" leaves the stone untouched.
                            case "StoneDepthPercentage":
                                tmailvaluesisempty = false;
                                if (DataConvert.ToDecimal(tSpPropertyValue) > 0)
                                {
                                    issell = true;
                                    StoneTypeItem.StoneDepthPercentage = DataConvert.ToDecimal(tSpPropertyValue);
                                    StoneTypeItem.StoneDepthPercentageSpecified = true;
                                }
                                break;
                            case "StoneFluorescence":
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.StoneFluorescence = tSpPropertyValue;
                                break;
                            case "StoneGirdle":
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.StoneGirdle = tSpPropertyValue;
                                break;
                            case "StonePolish":
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.StonePolish = tSpPropertyValue;
                                break;
                            // Same rule as depth percentage: the key is always claimed, but only a
                            // positive parsed value is stored together with its Specified flag and
                            // counts as stone data.
                            case "StoneTablePercentage":
                                tmailvaluesisempty = false;
                                if (DataConvert.ToDecimal(tSpPropertyValue) > 0)
                                {
                                    issell = true;
                                    StoneTypeItem.StoneTablePercentage = DataConvert.ToDecimal(tSpPropertyValue);
                                    StoneTypeItem.StoneTablePercentageSpecified = true;
                                }
                                break;
                            case "StoneShape":
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.StoneShape = tSpPropertyValue;
                                break;
                            case "StoneSymmetry":
                                tmailvaluesisempty = false;
                                issell = true;
                                StoneTypeItem.StoneSymmetry = tSpPropertyValue;
                                break;
                            // Unlike the other stone keys, this one does not raise issell here.
                            // Example: "0.75" is stored now; after the loop, the value 0.75 > 0
                            // sets issell, the carat unit and StoneTypeItem.StoneWeight.
                            case "StoneWeight":
                                tmailvaluesisempty = false;
                                StoneWeight.Value = DataConvert.ToDecimal(tSpPropertyValue);
                                break;
                            // Each pearl key raises ispearl. PearlItem is then attached to
                            // whichever fashion or fine category keys names, with every pearl
                            // field gathered so far.
                            case "PearlLustre":
                                tmailvaluesisempty = false;
                                ispearl = true;
                                PearlItem.PearlLustre = tSpPropertyValue;
                                break;
                            case "PearlMinimumColor":
                                tmailvaluesisempty = false;
                                ispearl = true;
                                PearlItem.PearlMinimumColor = tSpPropertyValue;
                                break;
                            case "PearlShape":
                                tmailvaluesisempty = false;
                                ispearl = true;
                                PearlItem.PearlShape = tSpPropertyValue;
                                break;
                            case "PearlStringMethod":
                                tmailvaluesisempty = false;
                                ispearl = true;
                                PearlItem.PearlStringingMethod = tSpPropertyValue;
                                break;
                            case "PearlSurfaceMarkingsAndBlemishes":
                                tmailvaluesisempty = false;
                                ispearl = true;
                                PearlItem.PearlSurfaceMarkingsAndBlemishes = tSpPropertyValue;
                                break;
                            case "PearlType":
                                tmailvaluesisempty = false;
                                ispearl = true;
                                PearlItem.PearlType = tSpPropertyValue;
                                break;
                            case "PearlUniformity":
                                tmailvaluesisempty = false;
                                ispearl = true;
                                PearlItem.PearlUniformity = tSpPropertyValue;
                                break;
                            case "SizePerPearl":
                                tmailvaluesisempty = false;
                                ispearl = true;
                                PearlItem.SizePerPearl = tSpPropertyValue;
                                break;
                            // Stored on the root, so it applies to every category, Watch included.
                            case "WarrantyType":
                                tmailvaluesisempty = false;
                                tJewelry.WarrantyType = tSpPropertyValue;
                                break;
                            // Both certificate fields are stored for every category, but they are
                            // read back only by the fine categories in the second pass.
                            case "CertificateType":
                                tmailvaluesisempty = false;
                                CertificateTypeItem.CertificateType1 = tSpPropertyValue;
                                break;
                            case "CertificateNumber":
                                tmailvaluesisempty = false;
                                CertificateTypeItem.CertificateNumber = tSpPropertyValue;
                                break;
                            // The three total weights store only the parsed value here. Units and
                            // attachment are decided per category in the second pass, where values
                            // of zero or below are left off.
                            case "TotalDiamondWeight":
                                tmailvaluesisempty = false;
                                TotalDiamondWeight.Value = DataConvert.ToDecimal(tSpPropertyValue);
                                break;
                            case "TotalGemWeight":
                                tmailvaluesisempty = false;
                                TotalGemWeight.Value = DataConvert.ToDecimal(tSpPropertyValue);
                                break;
                            case "TotalMetalWeight":
                                tmailvaluesisempty = false;
                                TotalMetalWeight.Value = DataConvert.ToDecimal(tSpPropertyValue);
                                break;
                            // Unmatched keys keep the flag true and fall through to the category
                            // switch. Keys the category switch also ignores are dropped without
                            // effect.
                            default:
                                break;
                        }
                        // A null or empty keys skips category routing for every property, so only
                        // the shared attributes are gathered, and they are never attached to
                        // anything.
                        if (!string.IsNullOrEmpty(keys))
                        {
                            // Only keys not claimed above reach the category switches.
                            if (tmailvaluesisempty)
                            {
                                switch (keys)
                                {
                                    // Fashion earring attributes. Keys absent from this inner
                                    // switch, such as ChainType or RingSize, are silently ignored
                                    // for this category.
                                    case "FashionEarring":
                                        #region
                                        switch (spPropertyDTO.Propertykeys)
                                        {
                                            case "BackFinding":
                                                tmailvaluesisempty = false;
                                                FashionEarringItem.BackFinding = tSpPropertyValue;
                                                break;
                                            // Designer is claimed but not stored anywhere in this
                                            // category. The same holds for the other categories
                                            // that list it.
                                            case "Designer":
                                                tmailvaluesisempty = false;
                                                break;
                                            case "EstatePeriod":
                                                tmailvaluesisempty = false;
                                                FashionEarringItem.EstatePeriod = tSpPropertyValue;
                                                break;
                                            case "MetalStamp":
                                                tmailvaluesisempty = false;
                                                FashionEarringItem.MetalStamp = tSpPropertyValue;
                                                break;
                                            // The value is parsed only to test that it is above
                                            // zero; the original string is stored. Example: "3"
                                            // stores "3", while "0" or a non-positive value leaves
                                            // the field unset. NumberOfStones follows the same
                                            // rule.
                                            case "NumberOfPearls":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FashionEarringItem.NumberOfPearls = tSpPropertyValue;
                                                }
                                                break;
                                            case "NumberOfStones":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FashionEarringItem.NumberOfStones = tSpPropertyValue;
                                                }
                                                break;
                                            case "SettingType":
                                                tmailvaluesisempty = false;
                                                FashionEarringItem.SettingType = tSpPropertyValue;
                                                break;
                                            // MetalType goes onto the variation data rather than
                                            // the item, so it reaches the output only if that
                                            // variation data is attached in the third pass.
                                            case "MetalType":
                                                tmailvaluesisempty = false;
                                                FashionEarringVariationDataItem.MetalType = tSpPropertyValue;
                                                break;
                                            // The raw string is kept to trigger parent variation
                                            // data later, and the mapped enum is stored with its
                                            // Specified flag. Example: "Color" maps to Color,
                                            // while an unlisted "Length" falls back to MetalType.
                                            case "VariationTheme":
                                                tmailvaluesisempty = false;
                                                VariationThemeValue = tSpPropertyValue;
                                                FashionEarringVariationDataItem.VariationTheme = GetFashionEarringVariationDataVariationTheme(tSpPropertyValue);
                                                FashionEarringVariationDataItem.VariationThemeSpecified = true;
                                                break;
                                        }
                                        #endregion
                                        break;
                                    // Fashion necklace, bracelet or anklet. It adds ChainType and
                                    // ClaspType, lacks BackFinding and Designer, and otherwise
                                    // mirrors the earring cases.
                                    case "FashionNecklaceBraceletAnklet":
                                        #region
                                        switch (spPropertyDTO.Propertykeys)
                                        {
                                            case "ChainType":
                                                tmailvaluesisempty = false;
                                                FashionNecklaceBraceletAnkletItem.ChainType = tSpPropertyValue;
                                                break;
                                            case "ClaspType":
                                                tmailvaluesisempty = false;
                                                FashionNecklaceBraceletAnkletItem.ClaspType = tSpPropertyValue;
                                                break;
                                            case "EstatePeriod":
                                                tmailvaluesisempty = false;
                                                FashionNecklaceBraceletAnkletItem.EstatePeriod = tSpPropertyValue;
                                                break;
                                            case "MetalStamp":
                                                tmailvaluesisempty = false;
                                                FashionNecklaceBraceletAnkletItem.MetalStamp = tSpPropertyValue;
                                                break;
                                            case "NumberOfPearls":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FashionNecklaceBraceletAnkletItem.NumberOfPearls = tSpPropertyValue;
                                                }
                                                break;
                                            case "NumberOfStones":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FashionNecklaceBraceletAnkletItem.NumberOfStones = tSpPropertyValue;
                                                }
                                                break;
                                            case "SettingType":
                                                tmailvaluesisempty = false;
                                                FashionNecklaceBraceletAnkletItem.SettingType = tSpPropertyValue;
                                                break;
                                            case "MetalType":
                                                tmailvaluesisempty = false;
                                                FashionNecklaceBraceletAnkletVariationDataItem.MetalType = tSpPropertyValue;
                                                break;
                                            case "VariationTheme":
                                                tmailvaluesisempty = false;
                                                VariationThemeValue = tSpPropertyValue;
                                                FashionNecklaceBraceletAnkletVariationDataItem.VariationTheme = GetFashionNecklaceBraceletAnkletVariationDataVariationTheme(tSpPropertyValue);
                                                FashionNecklaceBraceletAnkletVariationDataItem.VariationThemeSpecified = true;
                                                break;
                                        }
                                        #endregion
                                        break;
                                    // Fashion "other" items. This switch has no SettingType,
                                    // BackFinding or ChainType cases, so those keys are dropped
                                    // for this category.
                                    case "FashionOther":
                                        #region
                                        switch (spPropertyDTO.Propertykeys)
                                        {
                                            case "Designer":
                                                tmailvaluesisempty = false;
                                                break;
                                            case "EstatePeriod":
                                                tmailvaluesisempty = false;
                                                FashionOtherItem.EstatePeriod = tSpPropertyValue;
                                                break;
                                            case "MetalStamp":
                                                tmailvaluesisempty = false;
                                                FashionOtherItem.MetalStamp = tSpPropertyValue;
                                                break;
                                            case "NumberOfPearls":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FashionOtherItem.NumberOfPearls = tSpPropertyValue;
                                                }
                                                break;
                                            case "NumberOfStones":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FashionOtherItem.NumberOfStones = tSpPropertyValue;
                                                }
                                                break;
                                            case "MetalType":
                                                tmailvaluesisempty = false;
                                                FashionOtherVariationDataItem.MetalType = tSpPropertyValue;
                                                break;
                                            case "VariationTheme":
                                                tmailvaluesisempty = false;
                                                VariationThemeValue = tSpPropertyValue;
                                                FashionOtherVariationDataItem.VariationTheme = GetFashionOtherVariationDataVariationTheme(tSpPropertyValue);
                                                FashionOtherVariationDataItem.VariationThemeSpecified = true;
                                                break;
                                        }
                                        #endregion
                                        break;
                                    // Fashion rings. RingSize goes onto the variation data
                                    // alongside MetalType, and the remaining cases mirror the
                                    // earring switch.
                                    case "FashionRing":
                                        #region
                                        switch (spPropertyDTO.Propertykeys)
                                        {
                                            case "Designer":
                                                tmailvaluesisempty = false;
                                                break;
                                            case "EstatePeriod":
                                                tmailvaluesisempty = false;
                                                FashionRingItem.EstatePeriod = tSpPropertyValue;
                                                break;
                                            case "MetalStamp":
                                                tmailvaluesisempty = false;
                                                FashionRingItem.MetalStamp = tSpPropertyValue;
                                                break;
                                            case "NumberOfPearls":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FashionRingItem.NumberOfPearls = tSpPropertyValue;
                                                }
                                                break;
                                            case "NumberOfStones":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FashionRingItem.NumberOfStones = tSpPropertyValue;
                                                }
                                                break;
                                            case "RingSize":
                                                tmailvaluesisempty = false;
                                                FashionRingVariationDataItem.RingSize = tSpPropertyValue;
                                                break;
                                            case "SettingType":
                                                tmailvaluesisempty = false;
                                                FashionRingItem.SettingType = tSpPropertyValue;
                                                break;
                                            case "MetalType":
                                                tmailvaluesisempty = false;
                                                FashionRingVariationDataItem.MetalType = tSpPropertyValue;
                                                break;
                                            case "VariationTheme":
                                                tmailvaluesisempty = false;
                                                VariationThemeValue = tSpPropertyValue;
                                                FashionRingVariationDataItem.VariationTheme = GetFashionRingVariationDataVariationTheme(tSpPropertyValue);
                                                FashionRingVariationDataItem.VariationThemeSpecified = true;
                                                break;
                                        }
                                        #endregion
                                        break;
                                    // Fine earrings use the same key set as fashion earrings.
                                    // Certificates and weights for this category are attached in
                                    // the second pass, not here.
                                    case "FineEarring":
                                        #region
                                        switch (spPropertyDTO.Propertykeys)
                                        {
                                            case "BackFinding":
                                                tmailvaluesisempty = false;
                                                FineEarringItem.BackFinding = tSpPropertyValue;
                                                break;
                                            case "Designer":
                                                tmailvaluesisempty = false;
                                                break;
                                            case "EstatePeriod":
                                                tmailvaluesisempty = false;
                                                FineEarringItem.EstatePeriod = tSpPropertyValue;
                                                break;
                                            case "MetalStamp":
                                                tmailvaluesisempty = false;
                                                FineEarringItem.MetalStamp = tSpPropertyValue;
                                                break;
                                            case "NumberOfPearls":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FineEarringItem.NumberOfPearls = tSpPropertyValue;
                                                }
                                                break;
                                            case "NumberOfStones":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FineEarringItem.NumberOfStones = tSpPropertyValue;
                                                }
                                                break;
                                            case "SettingType":
                                                tmailvaluesisempty = false;
                                                FineEarringItem.SettingType = tSpPropertyValue;
                                                break;
                                            case "MetalType":
                                                tmailvaluesisempty = false;
                                                FineEarringVariationDataItem.MetalType = tSpPropertyValue;
                                                break;
                                            case "VariationTheme":
                                                tmailvaluesisempty = false;
                                                VariationThemeValue = tSpPropertyValue;
                                                FineEarringVariationDataItem.VariationTheme = GetFineEarringVariationDataVariationTheme(tSpPropertyValue);
                                                FineEarringVariationDataItem.VariationThemeSpecified = true;
                                                break;
                                        }
                                        #endregion
                                        break;
                                    // Fine necklace, bracelet or anklet cases. They write to the
                                    // item whose variable is spelled
                                    // FineNecklaceBraceletAncletItem; the variation data uses the
                                    // other spelling.
                                    case "FineNecklaceBraceletAnklet":
                                        #region
                                        switch (spPropertyDTO.Propertykeys)
                                        {
                                            case "ChainType":
                                                tmailvaluesisempty = false;
                                                FineNecklaceBraceletAncletItem.ChainType = tSpPropertyValue;
                                                break;
                                            case "ClaspType":
                                                tmailvaluesisempty = false;
                                                FineNecklaceBraceletAncletItem.ClaspType = tSpPropertyValue;
                                                break;
                                            case "EstatePeriod":
                                                tmailvaluesisempty = false;
                                                FineNecklaceBraceletAncletItem.EstatePeriod = tSpPropertyValue;
                                                break;
                                            case "MetalStamp":
                                                tmailvaluesisempty = false;
                                                FineNecklaceBraceletAncletItem.MetalStamp = tSpPropertyValue;
                                                break;
                                            case "NumberOfPearls":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FineNecklaceBraceletAncletItem.NumberOfPearls = tSpPropertyValue;
                                                }
                                                break;
                                            case "NumberOfStones":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FineNecklaceBraceletAncletItem.NumberOfStones = tSpPropertyValue;
                                                }
                                                break;
                                            case "SettingType":
                                                tmailvaluesisempty = false;
                                                FineNecklaceBraceletAncletItem.SettingType = tSpPropertyValue;
                                                break;
                                            case "MetalType":
                                                tmailvaluesisempty = false;
                                                FineNecklaceBraceletAnkletVariationDataItem.MetalType = tSpPropertyValue;
                                                break;
                                            case "VariationTheme":
                                                tmailvaluesisempty = false;
                                                VariationThemeValue = tSpPropertyValue;
                                                FineNecklaceBraceletAnkletVariationDataItem.VariationTheme = GetFineNecklaceBraceletAnkletVariationDataVariationTheme(tSpPropertyValue);
                                                FineNecklaceBraceletAnkletVariationDataItem.VariationThemeSpecified = true;
                                                break;
                                        }
                                        #endregion
                                        break;
                                    // Fine "other" items. There is no ChainType, ClaspType or
                                    // BackFinding here, but SettingType is kept, unlike
                                    // FashionOther.
                                    case "FineOther":
                                        #region
                                        switch (spPropertyDTO.Propertykeys)
                                        {
                                            case "Designer":
                                                tmailvaluesisempty = false;
                                                break;
                                            case "EstatePeriod":
                                                tmailvaluesisempty = false;
                                                FineOtherItem.EstatePeriod = tSpPropertyValue;
                                                break;
                                            case "MetalStamp":
                                                tmailvaluesisempty = false;
                                                FineOtherItem.MetalStamp = tSpPropertyValue;
                                                break;
                                            case "NumberOfPearls":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FineOtherItem.NumberOfPearls = tSpPropertyValue;
                                                }
                                                break;
                                            case "NumberOfStones":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FineOtherItem.NumberOfStones = tSpPropertyValue;
                                                }
                                                break;
                                            case "SettingType":
                                                tmailvaluesisempty = false;
                                                FineOtherItem.SettingType = tSpPropertyValue;
                                                break;
                                            case "MetalType":
                                                tmailvaluesisempty = false;
                                                FineOtherVariationDataItem.MetalType = tSpPropertyValue;
                                                break;
                                            case "VariationTheme":
                                                tmailvaluesisempty = false;
                                                VariationThemeValue = tSpPropertyValue;
                                                FineOtherVariationDataItem.VariationTheme = GetFineOtherVariationDataVariationTheme(tSpPropertyValue);
                                                FineOtherVariationDataItem.VariationThemeSpecified = true;
                                                break;
                                        }
                                        #endregion
                                        break;
                                    // Fine rings carry the widest key set, adding Resizable and
                                    // the two sizing-range strings, which are stored as given
                                    // without parsing.
                                    case "FineRing":
                                        #region
                                        switch (spPropertyDTO.Propertykeys)
                                        {
                                            case "Designer":
                                                tmailvaluesisempty = false;
                                                break;
                                            case "EstatePeriod":
                                                tmailvaluesisempty = false;
                                                FineRingItem.EstatePeriod = tSpPropertyValue;
                                                break;
                                            case "MetalStamp":
                                                tmailvaluesisempty = false;
                                                FineRingItem.MetalStamp = tSpPropertyValue;
                                                break;
                                            case "NumberOfPearls":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FineRingItem.NumberOfPearls = tSpPropertyValue;
                                                }
                                                break;
                                            case "NumberOfStones":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToInt(tSpPropertyValue) > 0)
                                                {
                                                    FineRingItem.NumberOfStones = tSpPropertyValue;
                                                }
                                                break;
                                            // Converted to a boolean, with its Specified flag set
                                            // whatever the converted value is.
                                            case "Resizable":
                                                tmailvaluesisempty = false;
                                                FineRingItem.ReSizable = DataConvert.ToBoolean(tSpPropertyValue);
                                                FineRingItem.ReSizableSpecified = true;
                                                break;
                                            case "RingSize":
                                                tmailvaluesisempty = false;
                                                FineRingVariationDataItem.RingSize = tSpPropertyValue;
                                                break;
                                            case "SettingType":
                                                tmailvaluesisempty = false;
                                                FineRingItem.SettingType = tSpPropertyValue;
                                                break;
                                            case "SizingLowerRange":
                                                tmailvaluesisempty = false;
                                                FineRingItem.SizingLowerRange = tSpPropertyValue;
                                                break;
                                            case "SizingUpperRange":
                                                tmailvaluesisempty = false;
                                                FineRingItem.SizingUpperRange = tSpPropertyValue;
                                                break;
                                            case "MetalType":
                                                tmailvaluesisempty = false;
                                                FineRingVariationDataItem.MetalType = tSpPropertyValue;
                                                break;
                                            case "VariationTheme":
                                                tmailvaluesisempty = false;
                                                VariationThemeValue = tSpPropertyValue;
                                                FineRingVariationDataItem.VariationTheme = GetFineRingVariationDataVariationTheme(tSpPropertyValue);
                                                FineRingVariationDataItem.VariationThemeSpecified = true;
                                                break;
                                        }
                                        #endregion
                                        break;
                                    // Watch keys. Several keys are renamed onto differently named
                                    // WatchItem fields, for example BandMaterialType to
                                    // BandMaterial, BandSize to BandLength and WatchMovementType
                                    // to MovementType.
                                    case "Watch":
                                        #region
                                        switch (spPropertyDTO.Propertykeys)
                                        {
                                            case "BandColor":
                                                tmailvaluesisempty = false;
                                                WatchItem.BandColor = tSpPropertyValue;
                                                break;

                                            case "BandMaterialType":
                                                tmailvaluesisempty = false;
                                                WatchItem.BandMaterial = tSpPropertyValue;
                                                break;
                                            case "BandSize":
                                                tmailvaluesisempty = false;
                                                WatchItem.BandLength = tSpPropertyValue;
                                                break;
                                            // Only a positive parsed value is stored, in
                                            // centimetres, and the dimension object is attached to
                                            // WatchItem. Example: "2.2" gives BandWidth 2.2 CM,
                                            // while "0" leaves BandWidth unset.
                                            case "BandWidth":  //查翻译此节点为表带宽度
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToDecimal(tSpPropertyValue) > 0)
                                                {
                                                    WatchBandWidth.Value = DataConvert.ToDecimal(tSpPropertyValue);
                                                    WatchBandWidth.unitOfMeasure = LengthUnitOfMeasure.CM;
                                                    WatchItem.BandWidth = WatchBandWidth;
                                                }
                                                break;
                                            case "BezelFunction":
                                                tmailvaluesisempty = false;
                                                WatchItem.BezelFunction = tSpPropertyValue;
                                                break;
                                            case "BezelMaterialType":
                                                tmailvaluesisempty = false;
                                                WatchItem.BezelMaterial = tSpPropertyValue;
                                                break;
                                            case "CalendarType":
                                                tmailvaluesisempty = false;
                                                WatchItem.CalendarType = tSpPropertyValue;
                                                break;
                                            // Same pattern as the band width: a positive parsed
                                            // diameter is stored in centimetres and attached;
                                            // anything else is claimed and dropped.
                                            case "CaseDiameter":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToDecimal(tSpPropertyValue) > 0)
                                                {
                                                    WatchCaseSizeDiameter.Value = DataConvert.ToDecimal(tSpPropertyValue);
                                                    WatchCaseSizeDiameter.unitOfMeasure = LengthUnitOfMeasure.CM;
                                                    WatchItem.CaseSizeDiameter = WatchCaseSizeDiameter;
                                                }
                                                break;
                                            // Appended rather than assigned, so every case
                                            // material is kept. The list becomes
                                            // WatchItem.CaseMaterial in the second pass when it
                                            // has entries.
                                            case "CaseMaterialType":
                                                tmailvaluesisempty = false;
                                                WatchCaseMaterial.Add(tSpPropertyValue);
                                                break;
                                            case "CaseThickness":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToDecimal(tSpPropertyValue) > 0)
                                                {
                                                    WatchCasesizeThickness.Value = DataConvert.ToDecimal(tSpPropertyValue);
                                                    WatchCasesizeThickness.unitOfMeasure = LengthUnitOfMeasure.CM;
                                                    WatchItem.CaseSizeThickness = WatchCasesizeThickness;
                                                }
                                                break;
                                            case "ClaspType":
                                                tmailvaluesisempty = false;
                                                WatchItem.ClaspType = tSpPropertyValue;
                                                break;
                                            case "DialColor":
                                                tmailvaluesisempty = false;
                                                WatchItem.DialColor = tSpPropertyValue;
                                                break;
                                            // Claimed so it goes no further, but no field receives
                                            // the value.
                                            case "DialWindowMaterialType":
                                                tmailvaluesisempty = false;
                                                break;
                                            case "DisplayType":
                                                tmailvaluesisempty = false;
                                                WatchItem.DisplayType = tSpPropertyValue;
                                                break;
                                            // Reachable only because the shared switch leaves
                                            // GemType unclaimed for watches.
                                            case "GemType":
                                                tmailvaluesisempty = false;
                                                WatchItem.GemType = tSpPropertyValue;
                                                break;
                                            case "ItemShape":
                                                tmailvaluesisempty = false;
                                                WatchItem.ItemShape = tSpPropertyValue;
                                                break;
                                            case "MetalStamp":
                                                tmailvaluesisempty = false;
                                                WatchItem.MetalStamp = tSpPropertyValue;
                                                break;
                                            case "WatchMovementType":
                                                tmailvaluesisempty = false;
                                                WatchItem.MovementType = tSpPropertyValue;
                                                break;
                                            // Unlike the other watch measures, the depth is stored
                                            // in metres. Example: "100" gives 100 M; a value that
                                            // does not parse above zero is dropped.
                                            case "WaterResistanceDepth":
                                                tmailvaluesisempty = false;
                                                if (DataConvert.ToDecimal(tSpPropertyValue) > 0)
                                                {
                                                    WatchWaterResistantDepth.Value = DataConvert.ToDecimal(tSpPropertyValue);
                                                    WatchWaterResistantDepth.unitOfMeasure = LengthUnitOfMeasure.M;
                                                    WatchItem.WaterResistantDepth = WatchWaterResistantDepth;
                                                }
                                                break;
                                            // The theme enum is fixed at BandColor whatever the
                                            // property says. The raw value still goes into
                                            // VariationThemeValue, so the watch's variation data
                                            // becomes a parent in the third pass.
                                            case "VariationTheme":
                                                tmailvaluesisempty = false;
                                                VariationThemeValue = tSpPropertyValue;
                                                WatchVariationDataItem.VariationTheme = WatchVariationDataVariationTheme.BandColor;  //固定默认值
                                                WatchVariationDataItem.VariationThemeSpecified = true;
                                                break;
                                        }
                                        #endregion
                                        break;
                                }
                            }
                        }


                    }
                }

                // Runs once after all properties, so one StoneWeight property is enough to attach
                // the stone even when no other stone key appeared.
                if (StoneWeight.Value > 0)
                {
                    issell = true;
                    StoneWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                    StoneTypeItem.StoneWeight = StoneWeight;
                }

                // Second pass. It attaches the data gathered above to the category keys names; the
                // other category objects stay untouched.
                if (!string.IsNullOrEmpty(keys))
                {
                    switch (keys)
                    {
                        // The fashion categories get the stone, the pearl and the country.
                        // Certificates and gem or diamond weights are not attached for them; of
                        // the weights, only FashionOther takes metal weight.
                        case "FashionEarring":
                            #region
                            if (issell)
                            {
                                // Wraps the single shared stone in a one-element array; repeated
                                // stone keys never produce a second entry.
                                StoneType[] tArraystone = new StoneType[] { StoneTypeItem };
                                FashionEarringItem.Stone = tArraystone;
                            }

                            if (ispearl)
                            {
                                FashionEarringItem.Pearl = PearlItem;
                            }
                            // Country comes from the record itself, not the property list, and is
                            // trimmed of surrounding whitespace before it is stored.
                            if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                            {
                                FashionEarringItem.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                            }

                            #endregion
                            break;
                        case "FashionNecklaceBraceletAnklet":
                            #region
                            if (issell)
                            {
                                StoneType[] tArraystone = new StoneType[] { StoneTypeItem };
                                FashionNecklaceBraceletAnkletItem.Stone = tArraystone;
                            }
                            if (ispearl)
                            {
                                FashionNecklaceBraceletAnkletItem.Pearl = PearlItem;
                            }

                            if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                            {
                                FashionNecklaceBraceletAnkletItem.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                            }
                            #endregion
                            break;
                        case "FashionOther":
                            #region
                            if (issell)
                            {
                                StoneType[] tArraystone = new StoneType[] { StoneTypeItem };
                                FashionOtherItem.Stone = tArraystone;
                            }
                            if (ispearl)
                            {
                                FashionOtherItem.Pearl = PearlItem;
                            }
                            if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                            {
                                FashionOtherItem.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                            }

                            // FashionOther is the only fashion category that receives a weight:
                            // metal weight, labelled in carats when above zero.
                            if (TotalMetalWeight.Value > 0)
                            {
                                TotalMetalWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FashionOtherItem.TotalMetalWeight = TotalMetalWeight;
                            }
                            #endregion
                            break;
                        case "FashionRing":
                            #region
                            if (issell)
                            {
                                StoneType[] tArraystone = new StoneType[] { StoneTypeItem };
                                FashionRingItem.Stone = tArraystone;
                            }
                            if (ispearl)
                            {
                                FashionRingItem.Pearl = PearlItem;
                            }
                            if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                            {
                                FashionRingItem.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                            }

                            #endregion
                            break;
                        // Fine categories add certificates and all three total weights to the
                        // stone, pearl and country handling shared with fashion.
                        case "FineEarring":
                            #region
                            if (issell)
                            {
                                StoneType[] tArraystone = new StoneType[] { StoneTypeItem };
                                FineEarringItem.Stone = tArraystone;
                            }
                            if (ispearl)
                            {
                                FineEarringItem.Pearl = PearlItem;
                            }
                            if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                            {
                                FineEarringItem.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                            }
                            // Both fields must be non-empty. Example: number and type present give
                            // a one-entry certificate list; a number alone gives no certificate at
                            // all.
                            if (!string.IsNullOrEmpty(CertificateTypeItem.CertificateNumber) && !string.IsNullOrEmpty(CertificateTypeItem.CertificateType1))
                            {
                                CertificateTypes = new List<CertificateType>();
                                CertificateTypes.Add(CertificateTypeItem);
                            }

                            // The list holds at most one entry, so the certificate array has
                            // length one when present.
                            if (CertificateTypes != null && CertificateTypes.Count > 0)
                            {
                                CertificateType[] tArraycertificate = new CertificateType[CertificateTypes.Count];
                                CertificateTypes.CopyTo(tArraycertificate);
                                FineEarringItem.Certificate = tArraycertificate;
                            }

                            // Each weight is attached only when above zero and is labelled in
                            // carats. Gem and metal weights go on the item itself.
                            if (TotalGemWeight.Value > 0)
                            {
                                TotalGemWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineEarringItem.TotalGemWeight = TotalGemWeight;
                            }

                            if (TotalMetalWeight.Value > 0)
                            {
                                TotalMetalWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineEarringItem.TotalMetalWeight = TotalMetalWeight;
                            }

                            // Diamond weight goes onto the variation data, which reaches the
                            // output only if the third pass attaches that variation data.
                            if (TotalDiamondWeight.Value > 0)
                            {
                                TotalDiamondWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineEarringVariationDataItem.TotalDiamondWeight = TotalDiamondWeight;
                            }

                            #endregion
                            break;
                        case "FineNecklaceBraceletAnklet":
                            #region
                            if (issell)
                            {
                                StoneType[] tArraystone = new StoneType[] { StoneTypeItem };
                                FineNecklaceBraceletAncletItem.Stone = tArraystone;
                            }
                            if (ispearl)
                            {
                                FineNecklaceBraceletAncletItem.Pearl = PearlItem;
                            }
                            if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                            {
                                FineNecklaceBraceletAncletItem.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                            }
                            if (!string.IsNullOrEmpty(CertificateTypeItem.CertificateNumber) && !string.IsNullOrEmpty(CertificateTypeItem.CertificateType1))
                            {
                                CertificateTypes = new List<CertificateType>();
                                CertificateTypes.Add(CertificateTypeItem);
                            }

                            if (CertificateTypes != null && CertificateTypes.Count > 0)
                            {
                                CertificateType[] tArraycertificate = new CertificateType[CertificateTypes.Count];
                                CertificateTypes.CopyTo(tArraycertificate);
                                FineNecklaceBraceletAncletItem.Certificate = tArraycertificate;
                            }

                            if (TotalGemWeight.Value > 0)
                            {
                                TotalGemWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineNecklaceBraceletAncletItem.TotalGemWeight = TotalGemWeight;
                            }

                            if (TotalMetalWeight.Value > 0)
                            {
                                TotalMetalWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineNecklaceBraceletAncletItem.TotalMetalWeight = TotalMetalWeight;
                            }

                            if (TotalDiamondWeight.Value > 0)
                            {
                                TotalDiamondWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineNecklaceBraceletAnkletVariationDataItem.TotalDiamondWeight = TotalDiamondWeight;
                            }
                            #endregion
                            break;
                        case "FineOther":
                            #region
                            if (issell)
                            {
                                StoneType[] tArraystone = new StoneType[] { StoneTypeItem };
                                FineOtherItem.Stone = tArraystone;
                            }
                            if (ispearl)
                            {
                                FineOtherItem.Pearl = PearlItem;
                            }
                            if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                            {
                                FineOtherItem.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                            }
                            if (!string.IsNullOrEmpty(CertificateTypeItem.CertificateNumber) && !string.IsNullOrEmpty(CertificateTypeItem.CertificateType1))
                            {
                                CertificateTypes = new List<CertificateType>();
                                CertificateTypes.Add(CertificateTypeItem);
                            }

                            if (CertificateTypes != null && CertificateTypes.Count > 0)
                            {
                                CertificateType[] tArraycertificate = new CertificateType[CertificateTypes.Count];
                                CertificateTypes.CopyTo(tArraycertificate);
                                FineOtherItem.Certificate = tArraycertificate;
                            }

                            if (TotalGemWeight.Value > 0)
                            {
                                TotalGemWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineOtherItem.TotalGemWeight = TotalGemWeight;
                            }

                            if (TotalMetalWeight.Value > 0)
                            {
                                TotalMetalWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineOtherItem.TotalMetalWeight = TotalMetalWeight;
                            }

                            if (TotalDiamondWeight.Value > 0)
                            {
                                TotalDiamondWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineOtherVariationDataItem.TotalDiamondWeight = TotalDiamondWeight;
                            }
                            #endregion
                            break;
                        case "FineRing":
                            #region
                            if (issell)
                            {
                                StoneType[] tArraystone = new StoneType[] { StoneTypeItem };
                                FineRingItem.Stone = tArraystone;
                            }
                            if (ispearl)
                            {
                                FineRingItem.Pearl = PearlItem;
                            }
                            if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                            {
                                FineRingItem.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                            }
                            if (!string.IsNullOrEmpty(CertificateTypeItem.CertificateNumber) && !string.IsNullOrEmpty(CertificateTypeItem.CertificateType1))
                            {
                                CertificateTypes = new List<CertificateType>();
                                CertificateTypes.Add(CertificateTypeItem);
                            }

                            if (CertificateTypes != null && CertificateTypes.Count > 0)
                            {
                                CertificateType[] tArraycertificate = new CertificateType[CertificateTypes.Count];
                                CertificateTypes.CopyTo(tArraycertificate);
                                FineRingItem.Certificate = tArraycertificate;
                            }

                            if (TotalDiamondWeight.Value > 0)
                            {
                                TotalDiamondWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineRingVariationDataItem.TotalDiamondWeight = TotalDiamondWeight;
                            }

                            if (TotalGemWeight.Value > 0)
                            {
                                TotalGemWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineRingItem.TotalGemWeight = TotalGemWeight;
                            }

                            if (TotalMetalWeight.Value > 0)
                            {
                                TotalMetalWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                FineRingItem.TotalMetalWeight = TotalMetalWeight;
                            }

                            #endregion
                            break;

                        // Watch attachment. It takes only country, warnings and case materials;
                        // stone, pearl, certificate and weight data gathered for a watch are left
                        // unused.
                        case "Watch":
                            #region
                            if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                            {
                                WatchItem.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                            }
                            // Warnings are read from the record only for watches, and trimmed
                            // before they are stored.
                            if (!string.IsNullOrEmpty(spProductDTO.Warnings))
                            {
                                WatchItem.Warnings = spProductDTO.Warnings.Trim();
                            }
                            // Copies the gathered case materials into an array, keeping their
                            // order. With none gathered, CaseMaterial is left untouched.
                            if (WatchCaseMaterial.Count > 0)
                            {
                                string[] tArrayWatchCaseMaterial = new string[WatchCaseMaterial.Count];
                                WatchCaseMaterial.CopyTo(tArrayWatchCaseMaterial);
                                WatchItem.CaseMaterial = tArrayWatchCaseMaterial;
                            }

                            #endregion
                            break;
                    }
                }
            }

            // Third pass. Unlike the first two, it runs even for a null record, because each
            // branch checks spProductDTO itself before reading Sellproinfos.
            if (!string.IsNullOrEmpty(keys))
            {
                switch (keys)
                {
                    // For each category, a given VariationTheme first makes the variation data a
                    // parent. A non-null Sellproinfos dictionary then turns it into a child, so
                    // with both present the result is child.
                    case "FashionEarring":
                        #region FashionEarring
                        // Example: VariationTheme "Color" with no Sellproinfos gives parentage
                        // parent, and the variation data is attached with its mapped theme.
                        if (!string.IsNullOrEmpty(VariationThemeValue))
                        {
                            FashionEarringVariationDataItem.Parentage = FashionEarringVariationDataParentage.parent;
                            FashionEarringItem.VariationData = FashionEarringVariationDataItem;
                        }
                        // An empty or missing Sellproinfos skips this block, leaving whatever
                        // parent state was set above.
                        if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper helper = new PropertySetValueHelper();
                            Dictionary<string, string> dicTemp = null;

                            //循环取出Json内部的数组，值
                            dicTemp = GetSellProertyList(spProductDTO.Sellproinfos);
                            // A null dictionary leaves the earring's variation data as it was. If
                            // no theme was given either, the variation data is never attached.
                            if (dicTemp != null)
                            {
                                //变量赋值
                                helper.SetValues(FashionEarringVariationDataItem, dicTemp);
                                FashionEarringVariationDataItem.VariationThemeSpecified = true;
                                FashionEarringVariationDataItem.Parentage = FashionEarringVariationDataParentage.child;
                                FashionEarringItem.VariationData = FashionEarringVariationDataItem;

                                //主属性赋值
                                if (dicTemp != null)
                                {
                                    // Only StyleName, Color, Size and SizeMap are copied onto the
                                    // root; all other dictionary keys are ignored by this loop.
                                    // Dictionary keys are unique, so each field is set at most
                                    // once here.
                                    foreach (string dickey in dicTemp.Keys)
                                    {
                                        if (dickey == "StyleName")
                                        {
                                            //如果是基础的属性
                                            tJewelry.StyleName = dicTemp[dickey];
                                        }
                                        else if (dickey == "Color")
                                        {
                                            //如果是基础的属性
                                            tJewelry.Color = dicTemp[dickey];
                                        }
                                        else if (dickey == "Size")
                                        {
                                            //如果是基础的属性
                                            tJewelry.Size = dicTemp[dickey];
                                        }
                                        else if (dickey == "SizeMap")
                                        {
                                            //如果是基础的属性
                                            tJewelry.SizeMap = dicTemp[dickey];
                                        }
                                    }
                                }

                            }
                        }
                        // The item is attached whether or not variation data was, so a plain
                        // product still has its earring object.
                        tJewelryProductType.Item = FashionEarringItem;
                        #endregion
                        break;
                    // This branch does not call SetValues. It copies Length, with a positive value
                    // stored in CM, and MetalType into the variation data explicitly, so a
                    // dictionary MetalType replaces one from the property list.
                    case "FashionNecklaceBraceletAnklet":
                        #region FashionNecklaceBraceletAnklet
                        if (!string.IsNullOrEmpty(VariationThemeValue))
                        {
                            FashionNecklaceBraceletAnkletVariationDataItem.Parentage = FashionNecklaceBraceletAnkletVariationDataParentage.parent;
                            FashionNecklaceBraceletAnkletItem.VariationData = FashionNecklaceBraceletAnkletVariationDataItem;
                        }
                        if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper helper = new PropertySetValueHelper();
                            Dictionary<string, string> dicTemp = null;

                            //循环取出Json内部的数组，值
                            dicTemp = GetSellProertyList(spProductDTO.Sellproinfos);

                            //主属性赋值
                            if (dicTemp != null)
                            {
                                foreach (string dickey in dicTemp.Keys)
                                {
                                    // Example: a dictionary Length of "45" gives a 45 CM length on
                                    // the variation data; "0" or a non-positive value leaves
                                    // Length unset.
                                    if (dickey == "Length")
                                    {
                                        //如果是基础的属性
                                        if (DataConvert.ToDecimal(dicTemp[dickey]) > 0)
                                        {
                                            _Length.Value = DataConvert.ToDecimal(dicTemp[dickey]);
                                            _Length.unitOfMeasure = LengthUnitOfMeasure.CM;
                                            FashionNecklaceBraceletAnkletVariationDataItem.Length = _Length;
                                        }
                                    }
                                    else if (dickey == "MetalType")
                                    {
                                        //如果是基础的属性
                                        FashionNecklaceBraceletAnkletVariationDataItem.MetalType = dicTemp[dickey];
                                    }
                                    else if (dickey == "StyleName")
                                    {
                                        //如果是基础的属性
                                        tJewelry.StyleName = dicTemp[dickey];
                                    }
                                    else if (dickey == "Color")
                                    {
                                        //如果是基础的属性
                                        tJewelry.Color = dicTemp[dickey];
                                    }
                                    else if (dickey == "Size")
                                    {
                                        //如果是基础的属性
                                        tJewelry.Size = dicTemp[dickey];
                                    }
                                    else if (dickey == "SizeMap")
                                    {
                                        //如果是基础的属性
                                        tJewelry.SizeMap = dicTemp[dickey];
                                    }
                                }

                                // Set after the loop, so even an empty dictionary marks the
                                // variation data as a child and attaches it.
                                FashionNecklaceBraceletAnkletVariationDataItem.VariationThemeSpecified = true;
                                FashionNecklaceBraceletAnkletVariationDataItem.Parentage = FashionNecklaceBraceletAnkletVariationDataParentage.child;
                                FashionNecklaceBraceletAnkletItem.VariationData = FashionNecklaceBraceletAnkletVariationDataItem;
                            }

                        }
                        // The item is attached regardless of variation state.
                        tJewelryProductType.Item = FashionNecklaceBraceletAnkletItem;
                        #endregion
                        break;
                    // Same handling as the fashion necklace branch: explicit Length in CM and
                    // MetalType, root style, color and size fields, then child parentage after the
                    // loop.
                    case "FashionOther":
                        #region FashionOther
                        if (!string.IsNullOrEmpty(VariationThemeValue))
                        {
                            FashionOtherVariationDataItem.Parentage = FashionOtherVariationDataParentage.parent;
                            FashionOtherItem.VariationData = FashionOtherVariationDataItem;
                        }
                        if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper helper = new PropertySetValueHelper();
                            Dictionary<string, string> dicTemp = null;

                            //循环取出Json内部的数组，值
                            dicTemp = GetSellProertyList(spProductDTO.Sellproinfos);

                            //主属性赋值
                            if (dicTemp != null)
                            {
                                foreach (string dickey in dicTemp.Keys)
                                {
                                    // Only a positive parsed length is stored, in centimetres, on
                                    // the FashionOther variation data.
                                    if (dickey == "Length")
                                    {
                                        //如果是基础的属性
                                        if (DataConvert.ToDecimal(dicTemp[dickey]) > 0)
                                        {
                                            _Length.Value = DataConvert.ToDecimal(dicTemp[dickey]);
                                            _Length.unitOfMeasure = LengthUnitOfMeasure.CM;
                                            FashionOtherVariationDataItem.Length = _Length;
                                        }
                                    }
                                    else if (dickey == "MetalType")
                                    {
                                        //如果是基础的属性
                                        FashionOtherVariationDataItem.MetalType = dicTemp[dickey];
                                    }
                                    else if (dickey == "StyleName")
                                    {
                                        //如果是基础的属性
                                        tJewelry.StyleName = dicTemp[dickey];
                                    }
                                    else if (dickey == "Color")
                                    {
                                        //如果是基础的属性
                                        tJewelry.Color = dicTemp[dickey];
                                    }
                                    else if (dickey == "Size")
                                    {
                                        //如果是基础的属性
                                        tJewelry.Size = dicTemp[dickey];
                                    }
                                    else if (dickey == "SizeMap")
                                    {
                                        //如果是基础的属性
                                        tJewelry.SizeMap = dicTemp[dickey];
                                    }
                                }

                                // Runs once after the loop, so a non-null dictionary always marks
                                // this category's variation data as a child.
                                FashionOtherVariationDataItem.VariationThemeSpecified = true;
                                FashionOtherVariationDataItem.Parentage = FashionOtherVariationDataParentage.child;
                                FashionOtherItem.VariationData = FashionOtherVariationDataItem;
                            }
                        }
                        tJewelryProductType.Item = FashionOtherItem;
                        #endregion
                        break;
                    // Like the earring branch, rings hand the dictionary to helper.SetValues.
                    // RingSize and MetalType are not copied explicitly here; only the four root
                    // fields are.
                    case "FashionRing":
                        #region FashionRing
                        if (!string.IsNullOrEmpty(VariationThemeValue))
                        {
                            FashionRingVariationDataItem.Parentage = FashionRingVariationDataParentage.parent;
                            FashionRingItem.VariationData = FashionRingVariationDataItem;
                        }
                        if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper helper = new PropertySetValueHelper();
                            Dictionary<string, string> dicTemp = null;

                            //循环取出Json内部的数组，值
                            dicTemp = GetSellProertyList(spProductDTO.Sellproinfos);
                            if (dicTemp != null)
                            {
                                //变量赋值
                                helper.SetValues(FashionRingVariationDataItem, dicTemp);
                                // Specified and child parentage are set for any non-null
                                // dictionary, even one without theme keys.
                                FashionRingVariationDataItem.VariationThemeSpecified = true;
                                FashionRingVariationDataItem.Parentage = FashionRingVariationDataParentage.child;
                                FashionRingItem.VariationData = FashionRingVariationDataItem;
                                //主属性赋值
                                if (dicTemp != null)
                                {
                                    foreach (string dickey in dicTemp.Keys)
                                    {
                                        if (dickey == "StyleName")
                                        {
                                            //如果是基础的属性
                                            tJewelry.StyleName = dicTemp[dickey];
                                        }
                                        else if (dickey == "Color")
                                        {
                                            //如果是基础的属性
                                            tJewelry.Color = dicTemp[dickey];
                                        }
                                        else if (dickey == "Size")
                                        {
                                            //如果是基础的属性
                                            tJewelry.Size = dicTemp[dickey];
                                        }
                                        else if (dickey == "SizeMap")
                                        {
                                            //如果是基础的属性
                                            tJewelry.SizeMap = dicTemp[dickey];
                                        }
                                    }
                                }
                            }
                        }
                        // The ring item is attached whether or not variation data was.
                        tJewelryProductType.Item = FashionRingItem;
                        #endregion
                        break;
                    // Fine branches read TotalDiamondWeight and MetalType from the dictionary
                    // explicitly; necklaces and "other" also read Length, and rings read RingSize.
                    case "FineEarring":
                        #region FineEarring
                        if (!string.IsNullOrEmpty(VariationThemeValue))
                        {
                            FineEarringVariationDataItem.Parentage = FineEarringVariationDataParentage.parent;
                            FineEarringItem.VariationData = FineEarringVariationDataItem;
                        }
                        if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper helper = new PropertySetValueHelper();
                            Dictionary<string, string> dicTemp = null;

                            //循环取出Json内部的数组，值
                            dicTemp = GetSellProertyList(spProductDTO.Sellproinfos);

                            //主属性赋值
                            if (dicTemp != null)
                            {
                                foreach (string dickey in dicTemp.Keys)
                                {
                                    // Example: "0.5" gives TotalWeight 0.5 carats, replacing any
                                    // property-list TotalDiamondWeight on the variation data; "0"
                                    // keeps the earlier one.
                                    if (dickey == "TotalDiamondWeight")
                                    {
                                        //如果是基础的属性
                                        if (DataConvert.ToDecimal(dicTemp[dickey]) > 0)
                                        {
                                            TotalWeight.Value = DataConvert.ToDecimal(dicTemp[dickey]);
                                            TotalWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                            FineEarringVariationDataItem.TotalDiamondWeight = TotalWeight;
                                        }
                                    }
                                    else if (dickey == "MetalType")
                                    {
                                        //如果是基础的属性
                                        FineEarringVariationDataItem.MetalType = dicTemp[dickey];
                                    }
                                    else if (dickey == "StyleName")
                                    {
                                        //如果是基础的属性
                                        tJewelry.StyleName = dicTemp[dickey];
                                    }
                                    else if (dickey == "Color")
                                    {
                                        //如果是基础的属性
                                        tJewelry.Color = dicTemp[dickey];
                                    }
                                    else if (dickey == "Size")
                                    {
                                        //如果是基础的属性
                                        tJewelry.Size = dicTemp[dickey];
                                    }
                                    else if (dickey == "SizeMap")
                                    {
                                        //如果是基础的属性
                                        tJewelry.SizeMap = dicTemp[dickey];
                                    }
                                }
                                // After the loop, the variation data is marked child and attached
                                // for any non-null dictionary.
                                FineEarringVariationDataItem.VariationThemeSpecified = true;
                                FineEarringVariationDataItem.Parentage = FineEarringVariationDataParentage.child;
                                FineEarringItem.VariationData = FineEarringVariationDataItem;
                            }
                        }
                        tJewelryProductType.Item = FineEarringItem;
                        #endregion
                        break;
                    // Adds Length in centimetres to the fine earring set of dictionary keys:
                    // TotalDiamondWeight, MetalType and the four root fields.
                    case "FineNecklaceBraceletAnklet":
                        #region FineNecklaceBraceletAnklet
                        if (!string.IsNullOrEmpty(VariationThemeValue))
                        {
                            FineNecklaceBraceletAnkletVariationDataItem.Parentage = FineNecklaceBraceletAnkletVariationDataParentage.parent;
                            FineNecklaceBraceletAncletItem.VariationData = FineNecklaceBraceletAnkletVariationDataItem;
                        }
                        if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper helper = new PropertySetValueHelper();
                            Dictionary<string, string> dicTemp = null;

                            //循环取出Json内部的数组，值
                            dicTemp = GetSellProertyList(spProductDTO.Sellproinfos);

                            //主属性赋值
                            if (dicTemp != null)
                            {
                                foreach (string dickey in dicTemp.Keys)
                                {
                                    // A positive diamond weight from the dictionary replaces the
                                    // property-list value, using the separate TotalWeight object
                                    // in carats.
                                    if (dickey == "TotalDiamondWeight")
                                    {
                                        //如果是基础的属性
                                        if (DataConvert.ToDecimal(dicTemp[dickey]) > 0)
                                        {
                                            TotalWeight.Value = DataConvert.ToDecimal(dicTemp[dickey]);
                                            TotalWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                            FineNecklaceBraceletAnkletVariationDataItem.TotalDiamondWeight = TotalWeight;
                                        }
                                    }
                                    else if (dickey == "MetalType")
                                    {
                                        //如果是基础的属性
                                        FineNecklaceBraceletAnkletVariationDataItem.MetalType = dicTemp[dickey];
                                    }
                                    else if (dickey == "Length")
                                    {
                                        //如果是基础的属性
                                        if (DataConvert.ToDecimal(dicTemp[dickey]) > 0)
                                        {
                                            _Length.Value = DataConvert.ToDecimal(dicTemp[dickey]);
                                            _Length.unitOfMeasure = LengthUnitOfMeasure.CM;
                                            FineNecklaceBraceletAnkletVariationDataItem.Length = _Length;
                                        }
                                    }
                                    else if (dickey == "StyleName")
                                    {
                                        //如果是基础的属性
                                        tJewelry.StyleName = dicTemp[dickey];
                                    }
                                    else if (dickey == "Color")
                                    {
                                        //如果是基础的属性
                                        tJewelry.Color = dicTemp[dickey];
                                    }
                                    else if (dickey == "Size")
                                    {
                                        //如果是基础的属性
                                        tJewelry.Size = dicTemp[dickey];
                                    }
                                    else if (dickey == "SizeMap")
                                    {
                                        //如果是基础的属性
                                        tJewelry.SizeMap = dicTemp[dickey];
                                    }
                                }

                                // Child parentage and attachment follow the loop, so they apply to
                                // an empty dictionary too.
                                FineNecklaceBraceletAnkletVariationDataItem.VariationThemeSpecified = true;
                                FineNecklaceBraceletAnkletVariationDataItem.Parentage = FineNecklaceBraceletAnkletVariationDataParentage.child;
                                FineNecklaceBraceletAncletItem.VariationData = FineNecklaceBraceletAnkletVariationDataItem;
                            }
                        }
                        tJewelryProductType.Item = FineNecklaceBraceletAncletItem;
                        #endregion
                        break;
                    // Reads the same dictionary keys as the fine necklace branch, but its child
                    // marking sits inside the loop below.
                    case "FineOther":
                        #region FineOther
                        if (!string.IsNullOrEmpty(VariationThemeValue))
                        {
                            FineOtherVariationDataItem.Parentage = FineOtherVariationDataParentage.parent;
                            FineOtherItem.VariationData = FineOtherVariationDataItem;
                        }
                        if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper helper = new PropertySetValueHelper();
                            Dictionary<string, string> dicTemp = null;

                            //循环取出Json内部的数组，值
                            dicTemp = GetSellProertyList(spProductDTO.Sellproinfos);

                            //主属性赋值
                            if (dicTemp != null)
                            {
                                foreach (string dickey in dicTemp.Keys)
                                {
                                    // A positive dictionary diamond weight replaces the
                                    // property-list one on the variation data, in carats.
                                    if (dickey == "TotalDiamondWeight")
                                    {
                                        //如果是基础的属性
                                        if (DataConvert.ToDecimal(dicTemp[dickey]) > 0)
                                        {
                                            TotalWeight.Value = DataConvert.ToDecimal(dicTemp[dickey]);
                                            TotalWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                            FineOtherVariationDataItem.TotalDiamondWeight = TotalWeight;
                                        }
                                    }
                                    else if (dickey == "MetalType")
                                    {
                                        //如果是基础的属性
                                        FineOtherVariationDataItem.MetalType = dicTemp[dickey];
                                    }
                                    else if (dickey == "Length")
                                    {
                                        //如果是基础的属性
                                        if (DataConvert.ToDecimal(dicTemp[dickey]) > 0)
                                        {
                                            _Length.Value = DataConvert.ToDecimal(dicTemp[dickey]);
                                            _Length.unitOfMeasure = LengthUnitOfMeasure.CM;
                                            FineOtherVariationDataItem.Length = _Length;
                                        }
                                    }
                                    else if (dickey == "StyleName")
                                    {
                                        //如果是基础的属性
                                        tJewelry.StyleName = dicTemp[dickey];
                                    }
                                    else if (dickey == "Color")
                                    {
                                        //如果是基础的属性
                                        tJewelry.Color = dicTemp[dickey];
                                    }
                                    else if (dickey == "Size")
                                    {
                                        //如果是基础的属性
                                        tJewelry.Size = dicTemp[dickey];
                                    }
                                    else if (dickey == "SizeMap")
                                    {
                                        //如果是基础的属性
                                        tJewelry.SizeMap = dicTemp[dickey];
                                    }
                                    // These three lines run once per dictionary key. An empty
                                    // dictionary therefore leaves the variation data as set above,
                                    // parent if a theme was given, otherwise unattached.
                                    FineOtherVariationDataItem.VariationThemeSpecified = true;
                                    FineOtherVariationDataItem.Parentage = FineOtherVariationDataParentage.child;
                                    FineOtherItem.VariationData = FineOtherVariationDataItem;
                                }

                            }
                        }
                        // The item is attached regardless of the variation outcome.
                        tJewelryProductType.Item = FineOtherItem;
                        #endregion
                        break;
                    // Fine rings also take RingSize from the dictionary, replacing any RingSize
                    // from the property list.
                    case "FineRing":
                        #region FineRing
                        if (!string.IsNullOrEmpty(VariationThemeValue))
                        {
                            FineRingVariationDataItem.Parentage = FineRingVariationDataParentage.parent;
                            FineRingItem.VariationData = FineRingVariationDataItem;
                        }
                        if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper helper = new PropertySetValueHelper();
                            Dictionary<string, string> dicTemp = null;

                            //循环取出Json内部的数组，值
                            dicTemp = GetSellProertyList(spProductDTO.Sellproinfos);

                            if (dicTemp != null)
                            {
                                //主属性赋值
                                if (dicTemp != null)
                                {
                                    foreach (string dickey in dicTemp.Keys)
                                    {
                                        // Example: a dictionary TotalDiamondWeight of "1.0" gives
                                        // 1.0 carats on the ring's variation data; a value not
                                        // above zero keeps the property-list weight.
                                        if (dickey == "TotalDiamondWeight")
                                        {
                                            //如果是基础的属性
                                            if (DataConvert.ToDecimal(dicTemp[dickey]) > 0)
                                            {
                                                TotalWeight.Value = DataConvert.ToDecimal(dicTemp[dickey]);
                                                TotalWeight.unitOfMeasure = JewelryWeightUnitOfMeasure.CARATS;
                                                FineRingVariationDataItem.TotalDiamondWeight = TotalWeight;
                                            }
                                        }
                                        else if (dickey == "MetalType")
                                        {
                                            //如果是基础的属性
                                            FineRingVariationDataItem.MetalType = dicTemp[dickey];
                                        }
                                        else if (dickey == "RingSize")
                                        {
                                            //如果是基础的属性
                                            FineRingVariationDataItem.RingSize = dicTemp[dickey];
                                        }
                                        else if (dickey == "StyleName")
                                        {
                                            //如果是基础的属性
                                            tJewelry.StyleName = dicTemp[dickey];
                                        }
                                        else if (dickey == "Color")
                                        {
                                            //如果是基础的属性
                                            tJewelry.Color = dicTemp[dickey];
                                        }
                                        else if (dickey == "Size")
                                        {
                                            //如果是基础的属性
                                            tJewelry.Size = dicTemp[dickey];
                                        }
                                        else if (dickey == "SizeMap")
                                        {
                                            //如果是基础的属性
                                            tJewelry.SizeMap = dicTemp[dickey];
                                        }

                                    }
                                }
                                // Runs for any non-null dictionary, including an empty one, so the
                                // ring's variation data ends as a child.
                                FineRingVariationDataItem.VariationThemeSpecified = true;
                                FineRingVariationDataItem.Parentage = FineRingVariationDataParentage.child;
                                FineRingItem.VariationData = FineRingVariationDataItem;
                            }
                        }
                        tJewelryProductType.Item = FineRingItem;

                        #endregion
                        break;

                    // Watch. A given theme, always mapped to BandColor, makes the variation data a
                    // parent; a non-null dictionary then makes it a child.
                    case "Watch":
                        #region Watch
                        if (!string.IsNullOrEmpty(VariationThemeValue))
                        {
                            // Example: VariationTheme "BandColor" alone gives parentage parent
                            // with theme BandColor.
                            WatchVariationDataItem.Parentage = WatchVariationDataParentage.parent;
                            WatchItem.VariationData = WatchVariationDataItem;
                        }
                        if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper helper = new PropertySetValueHelper();
                            Dictionary<string, string> dicTemp = null;

                            //循环取出Json内部的数组，值
                            dicTemp = GetSellProertyList(spProductDTO.Sellproinfos);
                            if (dicTemp != null)
                            {

                                //主属性赋值
                                if (dicTemp != null)
                                {
                                    foreach (string dickey in dicTemp.Keys)
                                    {
                                        // A dictionary BandColor replaces any BandColor set from
                                        // the property list.
                                        if (dickey == "BandColor")
                                        {
                                            //如果是基础的属性
                                            WatchItem.BandColor = dicTemp[dickey];
                                        }
                                        else if (dickey == "StyleName")
                                        {
                                            //如果是基础的属性
                                            tJewelry.StyleName = dicTemp[dickey];
                                        }
                                        else if (dickey == "Color")
                                        {
                                            //如果是基础的属性
                                            tJewelry.Color = dicTemp[dickey];
                                        }
                                        else if (dickey == "Size")
                                        {
                                            //如果是基础的属性
                                            tJewelry.Size = dicTemp[dickey];
                                        }
                                        else if (dickey == "SizeMap")
                                        {
                                            //如果是基础的属性
                                            tJewelry.SizeMap = dicTemp[dickey];
                                        }
                                    }
                                }
                                // Set after the loop for any non-null dictionary, so the watch's
                                // variation data ends as a child.
                                WatchVariationDataItem.VariationThemeSpecified = true;
                                WatchVariationDataItem.Parentage = WatchVariationDataParentage.child;
                                WatchItem.VariationData = WatchVariationDataItem;
                            }
                        }
                        // The watch item is attached whether or not variation data was.
                        tJewelryProductType.Item = WatchItem;
                        #endregion
                        break;
                }

            }
            // Assigned for every call. For an unknown or empty keys, the holder carries no
            // category item from this method.
            tJewelry.ProductType = tJewelryProductType;

            #endregion
            // Returned as object. The root carries the product type plus any warranty and
            // Sellproinfos root fields set above.
            return tJewelry;
        }

        /// <summary>
        /// 时尚类珠宝变量数据
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private FashionEarringVariationDataVariationTheme GetFashionEarringVariationDataVariationTheme(string values)
        {
            // Matching is exact and case-sensitive. Example: "StyleName" maps to StyleName, while
            // "stylename" or any unlisted string falls to the default MetalType.
            string TempStr = values;
            switch (TempStr)
            {
                #region
                case "MetalType":
                    return FashionEarringVariationDataVariationTheme.MetalType; 
                case "Color":
                    return FashionEarringVariationDataVariationTheme.Color; 
                case "StyleName":
                    return FashionEarringVariationDataVariationTheme.StyleName; 
                default:
                    return FashionEarringVariationDataVariationTheme.MetalType; 
                #endregion
            }
        }

        /// <summary>
        /// 珠宝类戒指
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private FineRingVariationDataVariationTheme GetFineRingVariationDataVariationTheme(string values)
        {
            // Hyphenated inputs map to the combined enum members; for example, "GemType-RingSize"
            // gives GemTypeRingSize. Any string not listed, including a different spelling or
            // letter case, returns MetalType.
            string TempStr = values;
            switch (TempStr)
            {
                #region
                case "GemType":
                    return FineRingVariationDataVariationTheme.GemType;
                case "GemType-MetalType":
                    return FineRingVariationDataVariationTheme.GemTypeMetalType;
                case "GemType-RingSize":
                    return FineRingVariationDataVariationTheme.GemTypeRingSize;
                case "MetalStamp":
                    return FineRingVariationDataVariationTheme.MetalStamp;
                case "MetalType":
                    return FineRingVariationDataVariationTheme.MetalType;
                case "MetalType-MetalStamp":
                    return FineRingVariationDataVariationTheme.MetalTypeMetalStamp;
                case "MetalType-RingSize":
                    return FineRingVariationDataVariationTheme.MetalTypeRingSize;
                case "MetalType-RingSize1":
                    return FineRingVariationDataVariationTheme.MetalTypeRingSize1;
                case "MetalType-SizePerPearl":
                    return FineRingVariationDataVariationTheme.MetalTypeSizePerPearl;
                case "MetalType-TotalDiamondWeight":
                    return FineRingVariationDataVariationTheme.MetalTypeTotalDiamondWeight;
                case "RingSize":
                    return FineRingVariationDataVariationTheme.RingSize;
                case "RingSize-SizePerPearl":
                    return FineRingVariationDataVariationTheme.RingSizeSizePerPearl;
                case "RingSize-TotalDiamondWeight":
                    return FineRingVariationDataVariationTheme.RingSizeTotalDiamondWeight;
                case "SizePerPearl":
                    return FineRingVariationDataVariationTheme.SizePerPearl;
                case "StoneShape-MetalType":
                    return FineRingVariationDataVariationTheme.StoneShapeMetalType;
                case "StoneShape-RingSize":
                    return FineRingVariationDataVariationTheme.StoneShapeRingSize;
                case "TotalDiamondWeight":
                    return FineRingVariationDataVariationTheme.TotalDiamondWeight;
                case "Color":
                    return FineRingVariationDataVariationTheme.Color;
                case "StyleName":
                    return FineRingVariationDataVariationTheme.StyleName; 
                default:
                    return FineRingVariationDataVariationTheme.MetalType; 
                #endregion
            }
        }
        /// <summary>
        /// 珠宝-其他
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private FineOtherVariationDataVariationTheme GetFineOtherVariationDataVariationTheme(string values)
        {
            // Example: "Length-TotalDiamondWeight" maps to LengthTotalDiamondWeight, and an
            // unlisted theme such as "RingSize" returns the default MetalType.
            string TempStr = values;
            switch (TempStr)
            {
                #region
                case "Length":
                    return FineOtherVariationDataVariationTheme.Length;
                case "Length-SizePerPearl":
                    return FineOtherVariationDataVariationTheme.LengthSizePerPearl;
                case "Length-TotalDiamondWeight":
                    return FineOtherVariationDataVariationTheme.LengthTotalDiamondWeight;
                case "MetalType":
                    return FineOtherVariationDataVariationTheme.MetalType;
                case "MetalType-SizePerPearl":
                    return FineOtherVariationDataVariationTheme.MetalTypeSizePerPearl;
                case "MetalType-TotalDiamondWeight":
                    return FineOtherVariationDataVariationTheme.MetalTypeTotalDiamondWeight;
                case "SizePerPearl":
                    return FineOtherVariationDataVariationTheme.SizePerPearl;
                case "TotalDiamondWeight":
                    return FineOtherVariationDataVariationTheme.TotalDiamondWeight;
                case "Color":
                    return FineOtherVariationDataVariationTheme.Color;
                case "StyleName":
                    return FineOtherVariationDataVariationTheme.StyleName; 
                default:
                    return FineOtherVariationDataVariationTheme.MetalType; 
                #endregion
            }
        }
        /// <summary>
        /// 珠宝类项链/手链/脚链
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private FineNecklaceBraceletAnkletVariationDataVariationTheme GetFineNecklaceBraceletAnkletVariationDataVariationTheme(string values)
        {
            // Strings must match a case exactly; anything else, such as a differently spaced or
            // cased name, returns MetalType. Example: "GemType-Length" gives GemTypeLength.
            string TempStr = values;
            switch (TempStr)
            {
                #region
                case "GemType":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.GemType;
                case "GemType-Length":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.GemTypeLength;
                case "GemType-MetalType":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.GemTypeMetalType;
                case "Length":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.Length;
                case "LengthSizePerPearl":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.LengthSizePerPearl;
                case "MetalStamp":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.MetalStamp;
                case "MetalType":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.MetalType;
                case "MetalType-Length":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.MetalTypeLength;
                case "MetalType-MetalStamp":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.MetalTypeMetalStamp;
                case "MetalType-SizePerPearl":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.MetalTypeSizePerPearl;
                case "MetalType-TotalDiamondWeight":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.MetalTypeTotalDiamondWeight;
                case "SizePerPearl":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.SizePerPearl;
                case "StoneShape-MetalType":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.StoneShapeMetalType;
                case "TotalDiamondWeight":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.TotalDiamondWeight;
                case "Color":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.Color;
                case "StyleName":
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.StyleName; 
                default:
                    return FineNecklaceBraceletAnkletVariationDataVariationTheme.MetalType; 
                #endregion
            }
        }
        /// <summary>
        /// Maps the fine earring theme string to its enum. Example: "StoneShape-MetalType" gives
        /// StoneShapeMetalType, and any unlisted string, such as "RingSize", returns MetalType.
        /// </summary>
        private FineEarringVariationDataVariationTheme GetFineEarringVariationDataVariationTheme(string values)
        {
            string TempStr = values;
            switch (TempStr)
            {
                #region
                case "GemType":
                    return FineEarringVariationDataVariationTheme.GemType;
                case "GemType-MetalType":
                    return FineEarringVariationDataVariationTheme.GemTypeMetalType;
                case "MetalStamp":
                    return FineEarringVariationDataVariationTheme.MetalStamp;
                case "MetalType":
                    return FineEarringVariationDataVariationTheme.MetalType;
                case "MetalType-MetalStamp":
                    return FineEarringVariationDataVariationTheme.MetalTypeMetalStamp;
                case "MetalType-SizePerPearl":
                    return FineEarringVariationDataVariationTheme.MetalTypeSizePerPearl;
                case "MetalType-TotalDiamondWeight":
                    return FineEarringVariationDataVariationTheme.MetalTypeTotalDiamondWeight;
                case "SizePerPearl":
                    return FineEarringVariationDataVariationTheme.SizePerPearl;
                case "StoneShape-MetalType":
                    return FineEarringVariationDataVariationTheme.StoneShapeMetalType;
                case "TotalDiamondWeight":
                    return FineEarringVariationDataVariationTheme.TotalDiamondWeight;
                case "Color":
                    return FineEarringVariationDataVariationTheme.Color;
                case "StyleName":
                    return FineEarringVariationDataVariationTheme.StyleName; 
                default:
                    return FineEarringVariationDataVariationTheme.MetalType; 
                #endregion
            }
        }
        /// <summary>
        /// 时尚类戒指
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private FashionRingVariationDataVariationTheme GetFashionRingVariationDataVariationTheme(string values)
        {
            // Example: "MetalType-RingSize" maps to MetalTypeRingSize, while an unlisted string
            // such as "GemType" falls back to MetalType.
            string TempStr = values;
            switch (TempStr)
            {
                #region
                case "MetalType":
                    return FashionRingVariationDataVariationTheme.MetalType;
                case "MetalType-RingSize":
                    return FashionRingVariationDataVariationTheme.MetalTypeRingSize;
                case "RingSize":
                    return FashionRingVariationDataVariationTheme.RingSize;
                case "StyleName":
                    return FashionRingVariationDataVariationTheme.StyleName; 
                case "Color":
                    return FashionRingVariationDataVariationTheme.Color; 
                default:
                    return FashionRingVariationDataVariationTheme.MetalType; 
                #endregion
            }
        }
        /// <summary>
        /// 时尚类-其它
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private FashionOtherVariationDataVariationTheme GetFashionOtherVariationDataVariationTheme(string values)
        {
            // Example: "Length-MetalType" maps to LengthMetalType, and any other unlisted theme
            // returns MetalType.
            string TempStr = values;
            switch (TempStr)
            {
                #region
                case "Length":
                    return FashionOtherVariationDataVariationTheme.Length;
                case "Length-MetalType":
                    return FashionOtherVariationDataVariationTheme.LengthMetalType;
                case "MetalType":
                    return FashionOtherVariationDataVariationTheme.MetalType;
                case "Color":
                    return FashionOtherVariationDataVariationTheme.Color;
                case "StyleName":
                    return FashionOtherVariationDataVariationTheme.StyleName; 
                default:
                    return FashionOtherVariationDataVariationTheme.MetalType; 
                #endregion
            }
        }
        /// <summary>
        /// 时尚类项链/手链/脚链
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private FashionNecklaceBraceletAnkletVariationDataVariationTheme GetFashionNecklaceBraceletAnkletVariationDataVariationTheme(string values)
        {
            // Same five themes as FashionOther, in a different case order. Example: "Length" maps
            // to Length, and an unlisted string returns MetalType.
            string TempStr = values;
            switch (TempStr)
            {
                #region
                case "Length":
                    return FashionNecklaceBraceletAnkletVariationDataVariationTheme.Length;
                case "Length-MetalType":
                    return FashionNecklaceBraceletAnkletVariationDataVariationTheme.LengthMetalType;
                case "MetalType":
                    return FashionNecklaceBraceletAnkletVariationDataVariationTheme.MetalType;
                case "StyleName":
                    return FashionNecklaceBraceletAnkletVariationDataVariationTheme.StyleName;
                case "Color":
                    return FashionNecklaceBraceletAnkletVariationDataVariationTheme.Color;
                default:
                    return FashionNecklaceBraceletAnkletVariationDataVariationTheme.MetalType; 
                #endregion
            }
        }
    }
}
