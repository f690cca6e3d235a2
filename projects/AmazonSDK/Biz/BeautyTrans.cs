/*
 * Turns a generic product record into the beauty category template object. TransData walks the
 * key/value property list once. It writes single-value keys straight onto BeautyMisc, gathers
 * multi-value keys into lists, and sends theme and color keys into BeautyMiscVariationData. After
 * the loop the lists become arrays and product-level warnings, country of origin and seller
 * warranty are copied. The variation data is then attached as parent when a theme was given, or as
 * child when the sell-property text parses. A flag records whether any field was filled, and the
 * built object is returned only when it is set, otherwise null.
 */
using AmazonSDK.DTO;
using AmazonSDK.Request;
using Renrafen.CommonUtil;
using System.Collections.Generic;

namespace AmazonSDK.Biz
{
    /// <summary>
    ///     美容类目模板转换业务类
    /// </summary>
    public class
        BeautyTrans
        : BaseTrans
    {
        /// <summary>
        ///     转换报文
        /// </summary>
        /// <param name="keys">参数配置</param>
        /// <param name="spProductDTO">报文实体</param>
        /// <returns>泛型对象</returns>
        public override object TransData(string keys, SpProductDTO spProductDTO)
        {
            // The product type wraps beautyMisc, which in turn holds the variation data. All three
            // are filled in below and linked together only near the end of TransData.
            var beauty = new Beauty();
            var beautyProductType = new BeautyProductType();
            var beautyMisc = new BeautyMisc();
            var beautyMiscVariationData = new BeautyMiscVariationData();
            // Multi-value keys collect here in input order, so repeated MaterialType entries all
            // survive. Each non-empty list is turned into an array on beautyMisc after the loop.
            var materialType = new List<string>();
            var finishType = new List<string>();
            var itemSpecialty = new List<string>();
            var skinType = new List<string>();
            var skinTone = new List<string>();
            var hairType = new List<string>();
            string variationTheme = null;
            // Raised whenever a field is actually filled. If it stays false, the method returns
            // null instead of an empty beauty object.
            var isNeedData = false;
            
            // A null product or an empty property list skips both the loop and the Warnings and
            // CountryOfOrigion checks inside this block. Sellerwarranty and Sellproinfos are
            // checked separately below.
            if (spProductDTO != null && spProductDTO.SpPropertyDTOList != null &&
                spProductDTO.SpPropertyDTOList.Count > 0)
            {
                foreach (var spPropertyDTO in spProductDTO.SpPropertyDTOList)
                {
                    var strValue = spPropertyDTO.Value;
                    // Entries missing either a key or a value are ignored, which also keeps the
                    // enum mappers from receiving null or empty text.
                    if (string.IsNullOrEmpty(strValue) || string.IsNullOrEmpty(spPropertyDTO.Propertykeys))
                    {
                        continue;
                    }
                    else
                    {
                        // Keys match case-sensitively, and unknown keys are passed over. For
                        // single-value keys a repeated entry overwrites the earlier one, so the
                        // last value wins.
                        switch (spPropertyDTO.Propertykeys)
                        {
                            case "IsAdultProduct":
                                {
                                    isNeedData = true;
                                    // IsAdultProduct and its Specified flag are set together as a
                                    // pair.
                                    beautyMisc.IsAdultProduct = DataConvert.ToBoolean(strValue);
                                    beautyMisc.IsAdultProductSpecified = true;
                                }

                                break;
                            case "TargetGender":
                                {
                                    isNeedData = true;
                                    // Free text is matched case-insensitively, e.g. "Male" gives
                                    // male, and any unrecognised text such as "men" gives female.
                                    beautyMisc.TargetGender = GetBeautyMiscTargetGender(strValue);
                                    beautyMisc.TargetGenderSpecified = true;
                                }

                                break;
                            case "Ingredients":
                                isNeedData = true;
                                beautyMisc.Ingredients = strValue;
                                break;
                            case "MaterialType":
                                {
                                    // Only collected here; isNeedData is raised later when the
                                    // list is turned into an array, as for the other list keys.
                                    materialType.Add(strValue);
                                }

                                break;
                            case "Indications":
                                {
                                    isNeedData = true;
                                    beautyMisc.Indications = strValue;
                                }

                                break;
                            case "Directions":
                                isNeedData = true;
                                beautyMisc.Directions = strValue;
                                break;
                            case "Flavor":
                                {
                                    isNeedData = true;
                                    beautyMisc.Flavor = strValue;
                                }

                                break;
                            case "Coverage":
                                isNeedData = true;
                                beautyMisc.Coverage = strValue;
                                break;
                            case "FinishType":
                                {
                                    finishType.Add(strValue);
                                }

                                break;
                            case "Count":
                                {
                                    // The original string is stored, but only when
                                    // DataConvert.ToInt yields more than zero. For example "2" is
                                    // kept, while "0" is dropped without raising isNeedData.
                                    if (DataConvert.ToInt(strValue) > 0)
                                    {
                                        isNeedData = true;
                                        beautyMisc.Count = strValue;
                                    }
                                }

                                break;
                            case "NumberOfItems":
                                {
                                    // Same positive-number filter as Count.
                                    if (DataConvert.ToInt(strValue) > 0)
                                    {
                                        isNeedData = true;
                                        beautyMisc.NumberOfItems = strValue;
                                    }
                                }

                                break;
                            case "ItemSpecialty":
                                {
                                    itemSpecialty.Add(strValue);
                                }

                                break;
                            case "ItemForm":
                                {
                                    isNeedData = true;
                                    beautyMisc.ItemForm = strValue;
                                }

                                break;
                            case "SkinType":
                                {
                                    skinType.Add(strValue);
                                }

                                break;
                            case "SkinTone":
                                {
                                    skinTone.Add(strValue);
                                }

                                break;
                            case "HairType":
                                {
                                    hairType.Add(strValue);
                                }

                                break;
                            case "IncludedComponents":
                                {
                                    isNeedData = true;
                                    beautyMisc.IncludedComponents = strValue;
                                }

                                break;
                            case "VariationTheme":
                                {
                                    isNeedData = true;
                                    variationTheme = strValue;
                                    // The raw text is kept in variationTheme so the parent branch
                                    // below can tell a theme was given. The enum field gets the
                                    // mapped value, which falls back to Color for unknown text.
                                    beautyMiscVariationData.VariationTheme = GetBeautyMiscVariationDataVariationTheme(strValue);
                                }

                                break;
                            case "ColorMap":
                                {
                                    isNeedData = true;
                                    // ColorMap raises isNeedData but does not by itself attach the
                                    // variation data to beautyMisc. That happens only through the
                                    // VariationTheme or Sellproinfos branches below.
                                    beautyMiscVariationData.ColorMap = strValue;
                                }

                                break;
                        }
                    }
                }
                // Warnings and country of origin are trimmed before use and are read only when the
                // property list had entries.
                if (!string.IsNullOrEmpty(spProductDTO.Warnings))
                {
                    isNeedData = true;
                    beautyMisc.Warnings = spProductDTO.Warnings.Trim();
                }
                if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                {
                    isNeedData = true;
                    beautyMisc.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                }
            }

            // Each non-empty list is copied into a new array of the same length. Empty lists leave
            // the matching beautyMisc field unset.
            if (materialType != null && materialType.Count > 0)
            {
                isNeedData = true;
                string[] MaterialType = new string[materialType.Count];
                materialType.CopyTo(MaterialType);
                beautyMisc.MaterialType = MaterialType;
            }

            if (finishType != null && finishType.Count > 0)
            {
                isNeedData = true;
                string[] FinishType = new string[finishType.Count];
                finishType.CopyTo(FinishType);
                beautyMisc.FinishType = FinishType;
            }

            if (itemSpecialty != null && itemSpecialty.Count > 0)
            {
                isNeedData = true;
                string[] ItemSpecialty = new string[itemSpecialty.Count];
                itemSpecialty.CopyTo(ItemSpecialty);
                beautyMisc.ItemSpecialty = ItemSpecialty;
            }

            if (skinType != null && skinType.Count > 0)
            {
                isNeedData = true;
                string[] SkinType = new string[skinType.Count];
                skinType.CopyTo(SkinType);
                beautyMisc.SkinType = SkinType;
            }

            if (skinTone != null && skinTone.Count > 0)
            {
                isNeedData = true;
                string[] SkinTone = new string[skinTone.Count];
                skinTone.CopyTo(SkinTone);
                beautyMisc.SkinTone = SkinTone;
            }

            if (hairType != null && hairType.Count > 0)
            {
                isNeedData = true;
                string[] HairType = new string[hairType.Count];
                hairType.CopyTo(HairType);
                beautyMisc.HairType = HairType;
            }
            // Seller warranty is checked outside the property-list block, so it is copied
            // untrimmed even when the list is empty.
            if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellerwarranty))
            {
                isNeedData = true;
                beautyMisc.SellerWarrantyDescription = spProductDTO.Sellerwarranty;
            }
            // A given variation theme marks this product as the parent and attaches the variation
            // data to beautyMisc.
            if (!string.IsNullOrEmpty(variationTheme))
            {
                beautyMiscVariationData.Parentage = BeautyMiscVariationDataParentage.parent;
                beautyMiscVariationData.VariationThemeSpecified = true;
                beautyMisc.VariationData = beautyMiscVariationData;
            }

            // Parsed sell-property values are written onto the same variation data object.
            // Parentage is overwritten to child even when the theme branch above set parent.
            if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
            {
                // 变种类型
                var pSetValueHelper = new PropertySetValueHelper();
                Dictionary<string, string> spSellPropertyDTOs = null;
                var strValue = spProductDTO.Sellproinfos;
                // A null dictionary leaves the variation data as the theme branch left it.
                spSellPropertyDTOs = GetSellProertyList(strValue);
                if (spSellPropertyDTOs != null)
                {
                    pSetValueHelper.SetValues(beautyMiscVariationData, spSellPropertyDTOs);
                    beautyMiscVariationData.Parentage = BeautyMiscVariationDataParentage.child;
                    beautyMiscVariationData.VariationThemeSpecified = true;
                    // This branch does not raise isNeedData, so sell-property info alone still
                    // leads to a null return.
                    beautyMisc.VariationData = beautyMiscVariationData;
                }
            }

            // The object graph is linked whether or not anything was filled; only isNeedData
            // decides what is returned.
            beautyProductType.Item = beautyMisc;
            beauty.ProductType = beautyProductType;
            if (isNeedData)
            {
                return beauty;
            }
            return null;
        }

        /// <summary>
        ///     取得Sell属性值
        /// </summary>
        /// <param name="strValue">字符值</param>
        /// <returns>SP_SELLPROPERTY实体集合</returns>
        protected override Dictionary<string, string> GetSellProertyList(string strValue)
        {
            // Delegates unchanged to BaseTrans. TransData hands the resulting dictionary to
            // PropertySetValueHelper.SetValues and treats null as "no child variation data".
            return base.GetSellProertyList(strValue);
        }

        /// <summary>
        ///     获取变体类型
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private BeautyMiscVariationDataVariationTheme GetBeautyMiscVariationDataVariationTheme(string values)
        {
            string strValue = values;
            // Exact, case-sensitive match. For example "Size-Color" maps to SizeColor, but
            // "size-color" or any other unknown text falls to Color.
            switch (strValue)
            {
                case "Color":
                    return BeautyMiscVariationDataVariationTheme.Color;
                case "Size":
                    return BeautyMiscVariationDataVariationTheme.Size;
                case "Scent":
                    return BeautyMiscVariationDataVariationTheme.Scent;
                case "Size-Color":
                    return BeautyMiscVariationDataVariationTheme.SizeColor;
                case "Size-Scent":
                    return BeautyMiscVariationDataVariationTheme.SizeScent;
                case "SizeUnitCount":
                    return BeautyMiscVariationDataVariationTheme.SizeUnitCount;
                case "PatternName":
                    return BeautyMiscVariationDataVariationTheme.PatternName;
                default:
                    return BeautyMiscVariationDataVariationTheme.Color;
            }
        }

        /// <summary>
        ///     获取TargetGender
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private BeautyMiscTargetGender GetBeautyMiscTargetGender(string values)
        {
            // The caller must pass non-null text, which TransData ensures by skipping entries with
            // empty values.
            switch (values.ToLower())
            {
                case "male":
                    return BeautyMiscTargetGender.male;
                case "female":
                    return BeautyMiscTargetGender.female;
                case "unisex":
                    return BeautyMiscTargetGender.unisex;
                default:
                    return BeautyMiscTargetGender.female;
            }
        }
    }
}
