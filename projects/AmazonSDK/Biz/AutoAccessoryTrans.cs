/*
 * Turns a seller product DTO's key/value attributes into an auto-accessory product object for the
 * request model, or returns null when no content field was found. TransData walks the attribute
 * list and sends each recognized key to the misc details, a dimension object, the part-interchange
 * holder, the variation holder or the color holder. Each holder is attached only after the loop,
 * once it carries data. Unit strings pass through private mapping helpers that fall back to a
 * default enum member. A Sellproinfos string, parsed by GetSellProertyList, marks the item as a
 * variation child and fills color and other misc fields, and the seller warranty is copied last.
 */
using System;
using System.Collections.Generic;
using AmazonSDK.Request;
using Renrafen.CommonUtil;
using CSVLib;

namespace AmazonSDK.Biz
{
    public class AutoAccessoryTrans : BaseTrans
    {
        /// <summary>
        /// Creates a fresh set of holder objects on every call, so nothing is shared between calls;
        /// the result is either the root object wired to its product type or null.
        /// </summary>
        public override object TransData(string keys, DTO.SpProductDTO spProductDTO)
        {
            // localObj is the returned root; the other objects are filled on their own and
            // attached to it or to the misc object only after checks.
            AutoAccessory localObj = new AutoAccessory();
            AutoAccessoryProductType autoAccessoryProductType = new AutoAccessoryProductType();
            AutoAccessoryMisc autoAccessoryMisc = new AutoAccessoryMisc();
            VolumeDimension volumeDimension = new VolumeDimension();
            AmperageDimension amperageDimension = new AmperageDimension();
            LengthDimension lenthDimension = new LengthDimension();
            AutoAccessoryMiscPartInterchangeData autoAccessoryMiscPartInterchangeData = new AutoAccessoryMiscPartInterchangeData();
            AutoAccessoryMiscVariationData autoAccessoryMiscVariationData = new AutoAccessoryMiscVariationData();
            AutoAccessoryMiscColorSpecification autoAccessoryMiscColorSpecification = new AutoAccessoryMiscColorSpecification();
            
            
            // Holds the raw VariationTheme value; if it is non-empty after the loop, the item is
            // marked as a variation parent.
            string parentag = null;
            // Becomes true only for fields that count as real content; unit-of-measure keys,
            // Sellproinfos and the seller warranty never set it on their own, so a product with
            // only those yields null.
            bool hasValue = false;
            // A null product or an empty attribute list skips straight to the dimension checks;
            // a null product also skips the Sellproinfos and Sellerwarranty checks below.
            if (spProductDTO != null && spProductDTO.SpPropertyDTOList != null && spProductDTO.SpPropertyDTOList.Count > 0)
            {
                string tempValue = "";
                foreach (DTO.SpPropertyDTO dto in spProductDTO.SpPropertyDTOList)
                {
                    tempValue = dto.Value;
                    // Entries with an empty key or value are ignored, which also means the mapping
                    // helpers below never receive null. When a key repeats, the later entry
                    // overwrites the earlier one.
                    if (!string.IsNullOrEmpty(tempValue) && !string.IsNullOrEmpty(dto.Propertykeys))
                    {
                        switch (dto.Propertykeys)
                        {
                            case "Material":
                                hasValue = true;
                                autoAccessoryMisc.Material = tempValue;
                                break;
                            case "ItemShape":
                                hasValue = true;
                                autoAccessoryMisc.ItemShape = tempValue;
                                break;
                            case "Viscosity":
                                hasValue = true;
                                autoAccessoryMisc.Viscosity = tempValue;
                                break;
                            // Volume, Amperage and Diameter only store a number here; hasValue and
                            // attachment wait until after the loop, where a value above zero is
                            // required. Value and unit land on the same object, so their order in
                            // the list does not matter.
                            case "Volume":
                                if (string.IsNullOrEmpty(tempValue)) continue;
                                volumeDimension.Value = DataConvert.ToDecimal(tempValue);
                                break;
                            case "VolumeUnitOfMeasure":
                                volumeDimension.unitOfMeasure = GetVolumeUnitOfMeasure(tempValue);
                                break;
                            // Counts are parsed only to reject zero or negative values, e.g. "0"
                            // or "-2" skip the entry through continue; the stored value is the
                            // original string.
                            case "NumberOfGrooves":
                                if (DataConvert.ToInt(tempValue) <= 0) continue;
                                hasValue = true;
                                autoAccessoryMisc.NumberOfGrooves = tempValue;
                                break;
                            case "NumberOfHoles":
                                if (DataConvert.ToInt(tempValue) <= 0) continue;
                                hasValue = true;
                                autoAccessoryMisc.NumberOfHoles = tempValue;
                                break;
                            case "NumberOfItems":
                                if (DataConvert.ToInt(tempValue) <= 0) continue;
                                hasValue = true;
                                autoAccessoryMisc.NumberOfItems = tempValue;
                                break;
                            case "ManufacturerWarrantyDescription":
                                hasValue = true;
                                autoAccessoryMisc.ManufacturerWarrantyDescription = tempValue;
                                break;
                            case "Amperage":
                                if (string.IsNullOrEmpty(tempValue)) continue;
                                amperageDimension.Value = DataConvert.ToDecimal(tempValue);
                                break;
                            case "AmperageUnitOfMeasure":
                                amperageDimension.unitOfMeasure = GetAmperageUnitOfMeasure(tempValue);
                                break;
                            case "Wattage":
                                if (DataConvert.ToInt(tempValue) <= 0) continue;
                                hasValue = true;
                                autoAccessoryMisc.Wattage = tempValue;
                                break;
                            case "Diameter":
                                if (string.IsNullOrEmpty(tempValue)) continue;
                                lenthDimension.Value = DataConvert.ToDecimal(tempValue);
                                break;
                            case "DiameterUnitOfMeasure":
                                lenthDimension.unitOfMeasure = GetLengthUnitOfMeasure(tempValue);
                                break;
                            case "Voltage":
                                hasValue = true;
                                autoAccessoryMisc.Voltage = tempValue;
                                break;
                            case "PartInterchangeInfo":
                                hasValue = true;
                                autoAccessoryMiscPartInterchangeData.PartInterchangeInfo = tempValue;
                                break;
                            case "OeManufacturer":
                                hasValue = true;
                                autoAccessoryMiscPartInterchangeData.OEManufacturer = tempValue;
                                break;
                            case "TargetGender":
                                hasValue = true;
                                // The mapping ignores case, and an unrecognized word falls back to
                                // female; the Specified flag is set together with the value.
                                localObj.TargetGender = GetAutoAccessoryTargetGender(tempValue);
                                localObj.TargetGenderSpecified = true;
                                break;
                            case "VariationTheme":
                                hasValue = true;
                                parentag = tempValue;
                                // Theme matching is case-sensitive: "Size-Color" gives SizeColor,
                                // but "size" falls back to Color.
                                autoAccessoryMiscVariationData.VariationTheme = GetAutoAccessoryMiscVariationDataVariationTheme(tempValue);
                                break;
                            case "ColorMap":
                                hasValue = true;
                                autoAccessoryMiscColorSpecification.ColorMap = tempValue;
                                break;
                        }
                    }
                }
                // Warnings are read only when the attribute list is non-empty; surrounding
                // whitespace is trimmed, and any non-empty text counts as content.
                if (!string.IsNullOrEmpty(spProductDTO.Warnings))
                {
                    hasValue = true;
                    localObj.Warnings = spProductDTO.Warnings.Trim();
                }
            }

            // Example: Volume "2.5" with VolumeUnitOfMeasure "Liter" gives a 2.5 liter volume
            // attached here; a Volume of 0 leaves the misc Volume unset even if a unit was given.
            if (volumeDimension.Value > 0)
            {
                hasValue = true;
                autoAccessoryMisc.Volume = volumeDimension;
            }
            if (amperageDimension.Value > 0)
            {
                hasValue = true;
                autoAccessoryMisc.Amperage = amperageDimension;
            }
            if (lenthDimension.Value > 0)
            {
                hasValue = true;
                autoAccessoryMisc.Diameter = lenthDimension;
            }
            if (autoAccessoryMiscPartInterchangeData != null)
            {
                // Part-interchange data is attached when either field is filled, so an
                // OeManufacturer alone is enough.
                if(!string.IsNullOrEmpty(autoAccessoryMiscPartInterchangeData.OEManufacturer) || !string.IsNullOrEmpty(autoAccessoryMiscPartInterchangeData.PartInterchangeInfo))
                {
                    hasValue = true;
                    autoAccessoryMisc.PartInterchangeData = autoAccessoryMiscPartInterchangeData;
                }
            }

            // A VariationTheme key makes the item a parent; the Sellproinfos block below can later
            // switch the same variation object to child.
            if (!string.IsNullOrEmpty(parentag))
            {
                autoAccessoryMiscVariationData.Parentage = AutoAccessoryMiscVariationDataParentage.parent;
                autoAccessoryMiscVariationData.VariationThemeSpecified = true;
                autoAccessoryMisc.VariationData = autoAccessoryMiscVariationData;
            }

            // These stay null when Sellproinfos is empty and are used only inside the block below.
            PropertySetValueHelper pageHelper = null;
            Dictionary<string, string> _dic = null;
            string solds = null;

            //处理不适配属性 和 子数据
            if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
            {
                pageHelper = new PropertySetValueHelper();
                _dic = null;
                
                Dictionary<string, string> objMisc = new Dictionary<string, string>();
                Dictionary<string, string>objLocal = new Dictionary<string, string>();
                solds = spProductDTO.Sellproinfos;
                // GetSellProertyList turns the Sellproinfos string into name/value pairs; a null
                // result skips all child handling.
                _dic = GetSellProertyList(solds);

                if (_dic != null)
                {
                    foreach (string k in _dic.Keys)
                    {
                        // Only the Color key goes to the color specification; every other key is
                        // passed to SetValues with the misc object. Dictionary keys are unique, so
                        // these Add calls cannot collide.
                        if (k == "Color")
                        {
                            objMisc.Add(k, _dic[k]);
                        }
                        else
                        {
                            objLocal.Add(k, _dic[k]);
                        }
                    }

                    if (objMisc != null && objMisc.Count > 0)
                    {
                        pageHelper.SetValues(autoAccessoryMiscColorSpecification, objMisc);
                    }
                    if (objLocal != null && objLocal.Count > 0)
                    {
                        pageHelper.SetValues(autoAccessoryMisc, objLocal);
                    }

                    // Any parsed Sellproinfos makes the item a child and replaces the parent
                    // setting from VariationTheme. The theme itself still comes only from the
                    // VariationTheme attribute, and this block never sets hasValue.
                    autoAccessoryMiscVariationData.Parentage = AutoAccessoryMiscVariationDataParentage.child;
                    autoAccessoryMiscVariationData.VariationThemeSpecified = true;
                    autoAccessoryMisc.VariationData = autoAccessoryMiscVariationData;
                    // The color specification is attached only when ColorMap (from the attribute
                    // list) and Color (from Sellproinfos) are both set; a ColorMap attribute alone
                    // still sets hasValue but is not attached.
                    if (!string.IsNullOrEmpty(autoAccessoryMiscColorSpecification.ColorMap) && !string.IsNullOrEmpty(autoAccessoryMiscColorSpecification.Color))
                    {
                        autoAccessoryMisc.ColorSpecification = autoAccessoryMiscColorSpecification;
                    }
                }
            }

            // The warranty does not set hasValue, so a product with only a warranty still returns
            // null.
            if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellerwarranty))
            {
                localObj.SellerWarrantyDescription = spProductDTO.Sellerwarranty;
            }

            // The misc object is wired into the product type every time, even when some of its
            // parts stayed empty.
            autoAccessoryProductType.Item = autoAccessoryMisc;
            localObj.ProductType = autoAccessoryProductType;

            // Null means no content field was found in the attributes, the warnings, the
            // dimensions or the part-interchange data.
            return hasValue ? localObj : null;
        }

        /// <summary>
        /// Any value other than the three exact spellings, including a different case, returns
        /// Color.
        /// </summary>
        private AutoAccessoryMiscVariationDataVariationTheme GetAutoAccessoryMiscVariationDataVariationTheme(string values)
        {
            switch (values)
            {
                case "Color":
                    return AutoAccessoryMiscVariationDataVariationTheme.Color;
                case "Size":
                    return AutoAccessoryMiscVariationDataVariationTheme.Size;
                case "Size-Color":
                    return AutoAccessoryMiscVariationDataVariationTheme.SizeColor;
            }
            return AutoAccessoryMiscVariationDataVariationTheme.Color;
        }
        private AutoAccessoryTargetGender GetAutoAccessoryTargetGender(string values)
        {
            // Lower-cases first, so "Male" and "MALE" both map to male; anything else, including
            // "unisex " with a trailing space, falls back to female.
            switch (values.ToLower())
            {
                case "male":
                    return AutoAccessoryTargetGender.male;
                case "female":
                    return AutoAccessoryTargetGender.female;
                case "unisex":
                    return AutoAccessoryTargetGender.unisex;
            }
            return AutoAccessoryTargetGender.female;
        }
        /// <summary>
        /// Length Unit Of Measure
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private LengthUnitOfMeasure GetLengthUnitOfMeasure(string values)
        {
            // Upper-cases before matching, so "mm" gives MM; an unknown unit such as "yd" falls
            // back to CM.
            switch (values.ToUpper())
            {
                case "CM":
                    return LengthUnitOfMeasure.CM;
                case "FT":
                    return LengthUnitOfMeasure.FT;
                case "IN":
                    return LengthUnitOfMeasure.IN;
                case "M":
                    return LengthUnitOfMeasure.M;
                case "MM":
                    return LengthUnitOfMeasure.MM;
            }
            return LengthUnitOfMeasure.CM;
        }
        /// <summary>
        /// Ampe rage Unit Of Measu 安培单位
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private AmperageUnitOfMeasure GetAmperageUnitOfMeasure(string values)
        {
            // Lower-case match, so "MilliAmps" gives milliamps, while a spelling not listed, such
            // as "mA", becomes amps.
            switch (values.ToLower())
            {
                case "amps":
                    return AmperageUnitOfMeasure.amps;
                case "kiloamps":
                    return AmperageUnitOfMeasure.kiloamps;
                case "microamps":
                    return AmperageUnitOfMeasure.microamps;
                case "milliamps":
                    return AmperageUnitOfMeasure.milliamps;
                case "nanoamps":
                    return AmperageUnitOfMeasure.nanoamps;
                case "picoamps":
                    return AmperageUnitOfMeasure.picoamps;
                default:
                    return AmperageUnitOfMeasure.amps;
            }
        }
        /// <summary>
        /// 体积单位
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private VolumeUnitOfMeasure GetVolumeUnitOfMeasure(string values)
        {
            // Lower-case match against the enum spellings: "Liter" gives liter, while "ml" or
            // "litre" fall back to milliliter.
            switch (values.ToLower())
            {
                case "cubiccm":
                    return VolumeUnitOfMeasure.cubiccm;
                case "cubicft":
                    return VolumeUnitOfMeasure.cubicft;
                case "cubicin":
                    return VolumeUnitOfMeasure.cubicin;
                case "cubicm":
                    return VolumeUnitOfMeasure.cubicm;
                case "cubicyd":
                    return VolumeUnitOfMeasure.cubicyd;
                case "cup":
                    return VolumeUnitOfMeasure.cup;
                case "fluidoz":
                    return VolumeUnitOfMeasure.fluidoz;
                case "gallon":
                    return VolumeUnitOfMeasure.gallon;
                case "liter":
                    return VolumeUnitOfMeasure.liter;
                case "milliliter":
                    return VolumeUnitOfMeasure.milliliter;
                case "ounce":
                    return VolumeUnitOfMeasure.ounce;
                case "pint":
                    return VolumeUnitOfMeasure.pint;
                case "quart":
                    return VolumeUnitOfMeasure.quart;
                default:
                    return VolumeUnitOfMeasure.milliliter;
            }
        }
        
    }
}
