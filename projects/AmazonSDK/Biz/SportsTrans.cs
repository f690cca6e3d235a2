/*
 * Turns one product record into a Sports item for a product feed. TransData walks the product's
 * key/value property list and copies text properties onto the Sports object or its variation data.
 * It collects numeric dimensions and their units in local holders, which later checks attach only
 * when the value is positive. It then adds product type, warnings, origin and warranty, settles
 * parentage and variation theme, and may pass sell-property values to a helper. The private Get
 * methods turn property strings into enum members, each with a fallback for unknown text, and a
 * null result means no field was filled.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renrafen.CommonUtil;
using AmazonSDK.DTO;
using AmazonSDK.Request;

namespace AmazonSDK.Biz
{
    /// <summary>
    /// 体育用品/汽车及摩托车
    /// </summary>
    public class SportsTrans : BaseTrans
    {
        /// <summary>
        /// Returns the filled Sports object, or null when isTrans never became true. keys chooses
        /// the product type; spProductDTO supplies the property list, warnings, origin, warranty
        /// and sell-property text. Every object is created inside the call, so each call builds a
        /// fresh result. Parentage and theme are written every time but do not set isTrans, so a
        /// product whose entries are all unused, with no keys, warnings, origin or warranty,
        /// returns null.
        /// </summary>
        public override object TransData(string keys, SpProductDTO spProductDTO)
        {
            // Holds the raw VariationTheme text rather than the enum. It stays null unless a
            // non-empty VariationTheme entry appears, and its emptiness later decides parent or
            // child parentage and whether sell properties are applied at all.
            string variationTheme = null;
            //商品数据
            Sports obj = new Sports();

            // Created up front so that every case can write to it directly. It is attached to obj
            // at the end even when nothing was put in it.
            SportsVariationData objVariationData = new SportsVariationData();

            // Dimension holders like this one are filled from two entries, the number and its
            // unit, which may come in either order because the holder lives for the whole loop.
            // The checks after the loop attach a holder only when its Value is above zero, so a
            // unit without a positive number is dropped, and a number without a unit keeps the
            // unit the new holder starts with.
            AmperageDimension objAmperage = new AmperageDimension();

            LengthDimension objBikeRimSize = new LengthDimension();

            VolumeDimension objCapacity = new VolumeDimension();

            LengthDimension objDiameter = new LengthDimension();

            LengthDimension objDivingHoodThickness = new LengthDimension();

            // The degree holder's unit is never taken from text; see the GolfLoftUnitOfMeasure
            // case.
            DegreeDimension objGolfLoft = new DegreeDimension();

            LengthDimension objHeight = new LengthDimension();

            LengthDimension objItemThickness = new LengthDimension();

            LengthDimension objLength = new LengthDimension();

            LengthDimension objShaftLength = new LengthDimension();

            TemperatureRatingDimension objTemperatureRating = new TemperatureRatingDimension();

            WattageDimension objWattage = new WattageDimension();

            WeightDimension objWeight = new WeightDimension();

            WeightDimension objWeightSupported = new WeightDimension();

            LengthDimension objWheelSize = new LengthDimension();

            LengthDimension objWidth = new LengthDimension();

            // Records whether anything was written to the result. Every branch that copies a value
            // onto obj or the variation data sets it. Dimension numbers and units alone do not set
            // it until their holder is attached after the loop.
            bool isTrans = false;

            // When the product, its property list or that list is null or empty, the loop, the
            // product type, the warnings and the country of origin are all skipped, as are the
            // seller warranty and sell-property checks below for a null product.
            if (spProductDTO != null
                && spProductDTO.SpPropertyDTOList != null
                && spProductDTO.SpPropertyDTOList.Count > 0)
            {
                //属性数据
                
                foreach (var item in spProductDTO.SpPropertyDTOList)
                {
                    string value = item.Value;

                    // Entries with an empty value or an empty key are skipped before the switch,
                    // so every case receives a non-empty value, which the ToUpper and ToLower
                    // calls in the unit lookups depend on. Keys not listed below are ignored. When
                    // a key repeats, each later match overwrites the same field, so the last entry
                    // wins, while isTrans stays true from the earlier one.
                    if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(item.Propertykeys))
                    {
                        switch (item.Propertykeys)
                        {
                            // TargetAudience, Autographed, memorabilia and PackageQuantity are
                            // matched but write nothing and leave isTrans unchanged, so products
                            // with only these entries still return null.
                            case "TargetAudience":
                                {
                                    break;
                                }
                            case "Autographed":
                                {
                                    break;
                                }
                            case "TargetGender":
                                {
                                    isTrans = true;
                                    // Unknown gender text such as "Male" falls back to female in
                                    // GetSportsTargetGender. The Specified flag is set because
                                    // TargetGender is an enum field that would otherwise be left
                                    // out when serialized.
                                    obj.TargetGender = GetSportsTargetGender(value);
                                    obj.TargetGenderSpecified = true;
                                    break;
                                }
                            // Together with TargetGender, the CareInstructions, Directions and
                            // ManufacturerDefinedQualityDescription keys write onto the Sports
                            // object itself; most other keys feed the variation data. These text
                            // values are stored exactly as given, without trimming.
                            case "CareInstructions":
                                {
                                    isTrans = true;
                                    obj.CareInstructions = value;
                                    break;
                                }
                            case "Directions":
                                {
                                    isTrans = true;
                                    obj.Directions = value;

                                    break;
                                }
                            // From here most plain text keys copy the value onto the variation
                            // data unchanged and set isTrans at once, whatever the text is.
                            case "AgeGenderCategory":
                                {
                                    isTrans = true;
                                    objVariationData.AgeGenderCategory = value;

                                    break;
                                }
                            case "Amperage":
                                {
                                    // Only the number is stored here; isTrans waits until the
                                    // check after the loop finds Value above zero. How non-numeric
                                    // text converts is up to ToDecimal, but any result of zero or
                                    // less keeps the holder out.
                                    objAmperage.Value = value.ToDecimal();
                                    break;
                                }
                            case "AmperageUnitOfMeasure":
                                {
                                    // The lookup lowercases first, so "Amps" and "AMPS" both give
                                    // amps.
                                    objAmperage.unitOfMeasure = GetAmperageUnitOfMeasure(value);

                                    break;
                                }
                            case "BikeRimSize":
                                {
                                    // Like the other length holders, the rim size is only kept if
                                    // this number is above zero once the whole list has been read.
                                    objBikeRimSize.Value = value.ToDecimal();

                                    break;
                                }
                            case "BikeRimSizeUnitOfMeasure":
                                {

                                    // Length units go through GetLengthUnitOfMeasure, which
                                    // upper-cases first. The same lookup serves diameter, hood
                                    // thickness, height, thickness, length, shaft length, wheel
                                    // size and width.
                                    objBikeRimSize.unitOfMeasure = GetLengthUnitOfMeasure(value);

                                    break;
                                }
                            case "BootSize":
                                {
                                    // The value is set only when the number is above zero: "9.5"
                                    // sets 9.5 with its Specified flag, while "0" leaves the field
                                    // unset and isTrans untouched.
                                    if (value.ToDecimal() > 0)
                                    {
                                        isTrans = true;
                                        objVariationData.BootSize = value.ToDecimal();
                                        objVariationData.BootSizeSpecified = true;

                                    }

                                    break;
                                }
                            case "CalfSize":
                                {
                                    isTrans = true;
                                    objVariationData.CalfSize = value;

                                    break;
                                }
                            case "Caliber":
                                {
                                    // Same positive guard as BootSize, so a Caliber of zero or
                                    // below is dropped without a trace.
                                    if (value.ToDecimal() > 0)
                                    {
                                        isTrans = true;
                                        objVariationData.Caliber = value.ToDecimal();
                                        objVariationData.CaliberSpecified = true;
                                    }

                                    break;
                                }
                            case "Capacity":
                                {
                                    // Capacity is numeric only. Its unit comes from the separate
                                    // CapacityUnitOfMeasure entry; when that entry is absent, the
                                    // holder keeps the unit it was created with.
                                    objCapacity.Value = value.ToDecimal();

                                    break;
                                }
                            case "CapacityUnitOfMeasure":
                                {
                                    objCapacity.unitOfMeasure = GetVolumeUnitOfMeasure(value);
                                    break;
                                }
                            case "Curvature":
                                {
                                    isTrans = true;
                                    objVariationData.Curvature = value;

                                    break;
                                }
                            case "Design":
                                {
                                    isTrans = true;
                                    objVariationData.Design = value;
                                    break;
                                }
                            case "Diameter":
                                {
                                    objDiameter.Value = value.ToDecimal();
                                    break;
                                }
                            case "DiameterUnitOfMeasure":
                                {
                                    objDiameter.unitOfMeasure = GetLengthUnitOfMeasure(value);

                                    break;
                                }
                            case "DivingHoodThickness":
                                {
                                    objDivingHoodThickness.Value = value.ToDecimal();

                                    break;
                                }
                            case "DivingHoodThicknessUnitOfMeasure":
                                {
                                    objDivingHoodThickness.unitOfMeasure = GetLengthUnitOfMeasure(value);

                                    break;
                                }
                            case "FencingPommelType":
                                {
                                    isTrans = true;
                                    objVariationData.FencingPommelType = value;

                                    break;
                                }
                            case "Flavor":
                                {
                                    isTrans = true;
                                    objVariationData.Flavor = value;

                                    break;
                                }
                            case "GolfFlex":
                                {
                                    isTrans = true;
                                    objVariationData.GolfFlex = value;

                                    break;
                                }
                            case "GolfLoft":
                                {
                                    // The loft number alone decides attachment: "10.5" attaches a
                                    // loft of 10.5, and its unit is degrees only if a
                                    // GolfLoftUnitOfMeasure entry was also present.
                                    objGolfLoft.Value = value.ToDecimal();

                                    break;
                                }
                            case "GolfLoftUnitOfMeasure":
                                {
                                    // The unit text is not read: any non-empty
                                    // GolfLoftUnitOfMeasure entry, whatever it says, sets degrees.
                                    objGolfLoft.unitOfMeasure = DegreeUnitOfMeasure.degrees;
                                    break;
                                }
                            case "GripSize":
                                {
                                    isTrans = true;
                                    objVariationData.GripSize = value;
                                    break;
                                }
                            case "GripType":
                                {
                                    isTrans = true;
                                    objVariationData.GripType = value;
                                    break;
                                }
                            case "Hand":
                                {
                                    isTrans = true;
                                    objVariationData.Hand = value;

                                    break;
                                }
                            case "HeadSize":
                                {
                                    isTrans = true;
                                    objVariationData.HeadSize = value;

                                    break;
                                }
                            case "Height":
                                {
                                    objHeight.Value = value.ToDecimal();
                                    break;
                                }
                            case "HeightUnitOfMeasure":
                                {
                                    objHeight.unitOfMeasure = GetLengthUnitOfMeasure(value);

                                    break;
                                }
                            // The Thickness keys fill objItemThickness, which is attached as
                            // ItemThickness after the loop.
                            case "Thickness":
                                {
                                    objItemThickness.Value = value.ToDecimal();
                                    break;
                                }
                            case "ThicknessUnitOfMeasure":
                                {
                                    objItemThickness.unitOfMeasure = GetLengthUnitOfMeasure(value);

                                    break;
                                }
                            case "Length":
                                {
                                    objLength.Value = value.ToDecimal();
                                    break;
                                }
                            case "LengthUnitOfMeasure":
                                {
                                    objLength.unitOfMeasure = GetLengthUnitOfMeasure(value);

                                    break;
                                }
                            case "LensColor":
                                {
                                    isTrans = true;
                                    objVariationData.LensColor = value;

                                    break;
                                }
                            case "LineCapacity":
                                {
                                    isTrans = true;
                                    objVariationData.LineCapacity = value;
                                    break;
                                }
                            case "LineWeight":
                                {
                                    isTrans = true;
                                    objVariationData.LineWeight = value;
                                    break;
                                }
                            case "Material":
                                {
                                    isTrans = true;
                                    objVariationData.Material = value;
                                    break;
                                }
                            case "memorabilia":
                                {
                                    break;
                                }
                            case "ManufacturerDefinedQualityDescription":
                                {
                                    isTrans = true;
                                    obj.ManufacturerDefinedQualityDescription = value;
                                    break;
                                }
                            case "PackageQuantity":
                                {
                                    break;
                                }
                            case "Rounds":
                                {
                                    // Rounds is stored as the original string, and only when ToInt
                                    // of it is above zero; the check gates storage but does not
                                    // change the stored text, so " 12" is kept with its space if
                                    // ToInt accepts it.
                                    if (value.ToInt() > 0)
                                    {
                                        isTrans = true;
                                        objVariationData.Rounds = value;
                                    }

                                    break;
                                }
                            case "ShaftLength":
                                {

                                    objShaftLength.Value = value.ToDecimal();
                                    break;
                                }
                            case "ShaftLengthUnitOfMeasure":
                                {
                                    objShaftLength.unitOfMeasure = GetLengthUnitOfMeasure(value);

                                    break;
                                }
                            case "ShaftMaterial":
                                {

                                    isTrans = true;

                                    objVariationData.ShaftMaterial = value;

                                    break;
                                }
                            case "ShaftType":
                                {
                                    isTrans = true;
                                    objVariationData.ShaftType = value;
                                    break;
                                }
                            case "Shape":
                                {
                                    isTrans = true;
                                    objVariationData.Shape = value;
                                    break;
                                }
                            case "Size":
                                {
                                    isTrans = true;
                                    objVariationData.Size = value;

                                    break;
                                }
                            // The StyleName key writes the Style field.
                            case "StyleName":
                                {
                                    isTrans = true;
                                    objVariationData.Style = value;

                                    break;
                                }
                            case "TemperatureRating":
                                {
                                    // The positive check after the loop applies here too, so a
                                    // rating of zero or below zero is never attached, whatever its
                                    // unit.
                                    objTemperatureRating.Value = value.ToDecimal();
                                    break;
                                }
                            case "TemperatureRatingUnitOfMeasure":
                                {
                                    // Temperature units must match lowercase names exactly; see
                                    // GetTemperatureRatingUnitOfMeasure for the fallback.
                                    objTemperatureRating.unitOfMeasure = GetTemperatureRatingUnitOfMeasure(value);

                                    break;
                                }
                            case "TensionLevel":
                                {
                                    isTrans = true;
                                    objVariationData.TensionLevel = value;

                                    break;
                                }
                            case "Wattage":
                                {
                                    objWattage.Value = value.ToDecimal();
                                    break;
                                }
                            case "WattageUnitOfMeasure":
                                {
                                    objWattage.unitOfMeasure = WattageUnitOfMeasure.watts;
                                    break;
                                }
                            // This key is matched as lowercase "weight", while the unit key is
                            // "WeightUnitOfMeasure"; a property named "Weight" matches no case and
                            // is ignored.
                            case "weight":
                                {
                                    objWeight.Value = value.ToDecimal();
                                    break;
                                }
                            case "WeightUnitOfMeasure":
                                {
                                    // The same weight-unit lookup also serves WeightSupported
                                    // below.
                                    objWeight.unitOfMeasure = GetWeightUnitOfMeasure(value);
                                    break;
                                }
                            case "WeightSupported":
                                {
                                    objWeightSupported.Value = value.ToDecimal();
                                    break;
                                }
                            case "WeightSupportedUnitOfMeasure":
                                {
                                    objWeightSupported.unitOfMeasure = GetWeightUnitOfMeasure(value);

                                    break;
                                }
                            case "WheelSize":
                                {
                                    objWheelSize.Value = value.ToDecimal();
                                    break;
                                }
                            case "WheelSizeUnitOfMeasure":
                                {
                                    objWheelSize.unitOfMeasure = GetLengthUnitOfMeasure(value);

                                    break;
                                }
                            case "Width":
                                {
                                    objWidth.Value = value.ToDecimal();
                                    break;
                                }
                            case "WidthUnitOfMeasure":
                                {
                                    objWidth.unitOfMeasure = GetLengthUnitOfMeasure(value);

                                    break;
                                }
                            case "VariationTheme":
                                {
                                    isTrans = true;

                                    variationTheme = value;

                                    // The raw text is kept in variationTheme for the parentage
                                    // decision, and the enum goes to the variation data. Unknown
                                    // theme text maps to Color, yet variationTheme still counts as
                                    // given, so such a record is treated as having a theme.
                                    objVariationData.VariationTheme = GetSportsVariationDataVariationTheme(value);

                                    break;
                                }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(keys))
                {
                    isTrans = true;

                    // Unknown keys fall back to SportingGoods in GetSportsProductType, and any
                    // non-empty keys sets isTrans.
                    obj.ProductType = GetSportsProductType(keys);
                }
                // Warnings and country of origin are trimmed before storing, but the emptiness
                // test runs on the untrimmed text, so a value of only spaces is stored as an empty
                // string and still sets isTrans.
                if (!string.IsNullOrEmpty(spProductDTO.Warnings))
                {
                    isTrans = true;
                    obj.Warnings = spProductDTO.Warnings.Trim();
                }

                if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                {
                    isTrans = true;
                    obj.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                }
            }

            // The warranty is stored untrimmed and, unlike the fields above, is applied even when
            // the property list is empty, so a bare product with a warranty still returns a
            // non-null result.
            if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellerwarranty))
            {
                isTrans = true;
                obj.SellerWarrantyDescription = spProductDTO.Sellerwarranty;
            }


            // Holders are attached in this order, each only when its Value is positive. For
            // example, Height "12" with unit "cm" attaches a 12 CM height, while Height "0" or no
            // Height entry drops the holder along with any unit given.
            if (objAmperage.Value > 0)
            {
                isTrans = true;
                objVariationData.Amperage = objAmperage;
            }
            if (objBikeRimSize.Value > 0)
            {
                isTrans = true;
                objVariationData.BikeRimSize = objBikeRimSize;
            }
            if (objCapacity.Value > 0)
            {
                isTrans = true;
                objVariationData.Capacity = objCapacity;
            }
            if (objDiameter.Value > 0)
            {
                isTrans = true;
                objVariationData.Diameter = objDiameter;
            }
            if (objDivingHoodThickness.Value > 0)
            {
                isTrans = true;
                objVariationData.DivingHoodThickness = objDivingHoodThickness;
            }
            if (objGolfLoft.Value > 0)
            {
                isTrans = true;
                objVariationData.GolfLoft = objGolfLoft;
            }
            if (objHeight.Value > 0)
            {
                isTrans = true;
                objVariationData.Height = objHeight;
            }
            if (objItemThickness.Value > 0)
            {
                isTrans = true;
                objVariationData.ItemThickness = objItemThickness;
            }
            if (objLength.Value > 0)
            {
                isTrans = true;
                objVariationData.Length = objLength;
            }
            if (objShaftLength.Value > 0)
            {
                isTrans = true;
                objVariationData.ShaftLength = objShaftLength;
            }

            if (objTemperatureRating.Value > 0)
            {
                isTrans = true;
                objVariationData.TemperatureRating = objTemperatureRating;
            }
            if (objWeight.Value > 0)
            {
                isTrans = true;
                objVariationData.Weight = objWeight;
            }
            if (objWeightSupported.Value > 0)
            {
                isTrans = true;
                objVariationData.WeightSupported = objWeightSupported;
            }
            if (objWheelSize.Value > 0)
            {
                isTrans = true;
                objVariationData.WheelSize = objWheelSize;
            }
            if (objWidth.Value > 0)
            {
                isTrans = true;
                objVariationData.Width = objWidth;
            }

            // Both branches set a specified parentage and theme. With a theme given the record is
            // a parent; with none, it is a child with Size, so every product is always sent with
            // parentage and a theme.
            if (!string.IsNullOrEmpty(variationTheme))
            {
                //变体
                objVariationData.Parentage = SportsVariationDataParentage.parent;
                // These flags follow the Specified pattern that XmlSerializer uses for value-type
                // fields; without them Parentage and VariationTheme would be left out of the
                // output.
                objVariationData.ParentageSpecified = true;
                objVariationData.VariationThemeSpecified = true;
            }
            else
            {
                //这里要确保每一个产品都有非父SKU
                objVariationData.Parentage = SportsVariationDataParentage.child;
                objVariationData.VariationTheme = SportsVariationDataVariationTheme.Size;
                objVariationData.ParentageSpecified = true;
                objVariationData.VariationThemeSpecified = true;
            }




            // Child marking needs both the sell-property text and an explicit theme. Without a
            // theme the record keeps the parentage set above, even if sell properties exist.
            if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos)
                && !string.IsNullOrEmpty(variationTheme))
            {

                PropertySetValueHelper handler = new PropertySetValueHelper();

                Dictionary<string, string> dictionary = null;

                string sellproinfos = spProductDTO.Sellproinfos;

                // The inherited GetSellProertyList builds a dictionary from the sell-property
                // text. A null result skips the helper, so the record keeps the parent parentage
                // set above.
                dictionary = GetSellProertyList(sellproinfos);

                if (dictionary != null)
                {
                    // The helper gets the variation data and the dictionary before parentage
                    // switches to child. So theme "Color" with sell properties ends as a child
                    // with theme Color, while the same theme without them stays a parent. Nothing
                    // in this branch sets isTrans.
                    handler.SetValues(objVariationData, dictionary);
                    objVariationData.Parentage = SportsVariationDataParentage.child;
                    // ParentageSpecified is already true from the branch above, so only the theme
                    // flag is set again here.
                    objVariationData.VariationThemeSpecified = true;
                }
            }

            // The variation data is attached every time, but it does not by itself make the result
            // non-null.
            obj.VariationData = objVariationData;

            // A record whose only entry is a VariationTheme still returns obj, because that case
            // sets isTrans even though every other field is empty.
            return isTrans ? obj : null;
        }
        /// <summary>
        /// 变体
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private SportsVariationDataVariationTheme GetSportsVariationDataVariationTheme(string values)
        {
            // Matching is exact and case-sensitive. Some accepted strings carry hyphens
            // ("Color-Length", "ColorLens-Color", "Size-Width") and others do not ("ColorSize",
            // "SizeStyle"), so "SizeWidth" or "Color-Size" match nothing.
            switch (values)
            {
                case "Color":
                    {
                        return SportsVariationDataVariationTheme.Color;
                    }
                case "Color-Length":
                    {
                        return SportsVariationDataVariationTheme.ColorLength;
                    }
                case "ColorLens-Color":
                    {
                        return SportsVariationDataVariationTheme.ColorLensColor;
                    }
                case "ColorSize":
                    {
                        return SportsVariationDataVariationTheme.ColorSize;
                    }
                case "Wattage":
                    {
                        return SportsVariationDataVariationTheme.Wattage;
                    }
                case "Size":
                    {
                        return SportsVariationDataVariationTheme.Size;
                    }
                case "SizeStyle":
                    {
                        return SportsVariationDataVariationTheme.SizeStyle;
                    }
                case "SizeTensionLevel":
                    {
                        return SportsVariationDataVariationTheme.SizeTensionLevel;
                    }
                case "SizeWattage":
                    {
                        return SportsVariationDataVariationTheme.SizeWattage;
                    }
                case "SizeWeight":
                    {
                        return SportsVariationDataVariationTheme.SizeWeight;
                    }
                case "SizeWeightSupported":
                    {
                        return SportsVariationDataVariationTheme.SizeWeightSupported;
                    }
                case "SizeWheelSize":
                    {
                        return SportsVariationDataVariationTheme.SizeWheelSize;
                    }
                case "Size-Width":
                    {
                        return SportsVariationDataVariationTheme.SizeWidth;
                    }
                case "Style":
                    {
                        return SportsVariationDataVariationTheme.Style;
                    }
                case "WeightSupported":
                    {
                        return SportsVariationDataVariationTheme.WeightSupported;
                    }
                case "Width":
                    {
                        return SportsVariationDataVariationTheme.Width;
                    }
                case "StyleWheelSize":
                    {
                        return SportsVariationDataVariationTheme.StyleWheelSize;
                    }
                case "LensColor":
                    {
                        return SportsVariationDataVariationTheme.LensColor;
                    }
                case "GolfFlex":
                    {
                        return SportsVariationDataVariationTheme.GolfFlex;
                    }
                case "GolfFlexGolfLoft":
                    {
                        return SportsVariationDataVariationTheme.GolfFlexGolfLoft;
                    }
                case "GolfFlexMaterial":
                    {
                        return SportsVariationDataVariationTheme.GolfFlexMaterial;
                    }
                case "GolfFlexShaftMaterial":
                    {
                        return SportsVariationDataVariationTheme.GolfFlexShaftMaterial;
                    }
                case "GolfLoft":
                    {
                        return SportsVariationDataVariationTheme.GolfLoft;
                    }
                case "GolfLoftShaftMaterial":
                    {
                        return SportsVariationDataVariationTheme.GolfLoftShaftMaterial;
                    }
                case "GripSize":
                    {
                        return SportsVariationDataVariationTheme.GripSize;
                    }
                case "GripSizeGripType":
                    {
                        return SportsVariationDataVariationTheme.GripSizeGripType;
                    }
                case "GripSizeHeadSize":
                    {
                        return SportsVariationDataVariationTheme.GripSizeHeadSize;
                    }
                case "GripType":
                    {
                        return SportsVariationDataVariationTheme.GripType;
                    }
                case "Hand":
                    {
                        return SportsVariationDataVariationTheme.Hand;
                    }
                case "HandBounceGolfFlex":
                    {
                        return SportsVariationDataVariationTheme.HandBounceGolfFlex;
                    }
                case "HandBounceShaftTypeGolfFlex":
                    {
                        return SportsVariationDataVariationTheme.HandBounceShaftTypeGolfFlex;
                    }
                case "HandSize":
                    {
                        return SportsVariationDataVariationTheme.HandSize;
                    }
                case "Length":
                    {
                        return SportsVariationDataVariationTheme.Length;
                    }
                case "LengthSize":
                    {
                        return SportsVariationDataVariationTheme.LengthSize;
                    }
                case "LengthWidth":
                    {
                        return SportsVariationDataVariationTheme.LengthWidth;
                    }
                case "LineCapacityWeight":
                    {
                        return SportsVariationDataVariationTheme.LineCapacityWeight;
                    }
                case "ShapeSize":
                    {
                        return SportsVariationDataVariationTheme.ShapeSize;
                    }
                case "TensionLevel":
                    {
                        return SportsVariationDataVariationTheme.TensionLevel;
                    }
                case "Weight":
                    {
                        return SportsVariationDataVariationTheme.Weight;
                    }

            }

            // Reaching here means the theme text matched no case; the caller has already recorded
            // the raw text, so the record still gets parentage with theme Color.
            return SportsVariationDataVariationTheme.Color;
        }

        /// <summary>
        /// 体重单位
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private WeightUnitOfMeasure GetWeightUnitOfMeasure(string values)
        {
            // Units must be uppercase codes exactly, unlike the length lookup, so "lb" is not
            // matched and yields KG through the fallback rather than LB.
            switch (values)
            {
                case "GR":
                    {
                        return WeightUnitOfMeasure.GR;
                    }
                case "KG":
                    {
                        return WeightUnitOfMeasure.KG;
                    }
                case "LB":
                    {
                        return WeightUnitOfMeasure.LB;
                    }
                case "MG":
                    {
                        return WeightUnitOfMeasure.MG;
                    }
                case "OZ":
                    {
                        return WeightUnitOfMeasure.OZ;
                    }
            }

            return WeightUnitOfMeasure.KG;
        }

        /// <summary>
        /// 使用温度额定值测量单位
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private TemperatureRatingUnitOfMeasure GetTemperatureRatingUnitOfMeasure(string values)
        {
            // Only exact lowercase names match; "Celsius" or "degreesCelsius" fall through to
            // degreesfahrenheit.
            switch (values)
            {
                case "degreescelsius":
                    {
                        return TemperatureRatingUnitOfMeasure.degreescelsius;
                    }
                case "degreesfahrenheit":
                    {
                        return TemperatureRatingUnitOfMeasure.degreesfahrenheit;
                    }
                case "kelvin":
                    {
                        return TemperatureRatingUnitOfMeasure.kelvin;
                    }
            }

            return TemperatureRatingUnitOfMeasure.degreesfahrenheit;
        }
        /// <summary>
        /// 音量单位
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private VolumeUnitOfMeasure GetVolumeUnitOfMeasure(string values)
        {
            // Thirteen volume units are recognized by exact lowercase text; anything else, such as
            // "Liter" or "ml", returns quart.
            switch (values)
            {
                case "cubiccm":
                    {
                        return VolumeUnitOfMeasure.cubiccm;
                    }
                case "cubicft":
                    {
                        return VolumeUnitOfMeasure.cubicft;
                    }
                case "cubicin":
                    {
                        return VolumeUnitOfMeasure.cubicin;
                    }
                case "cubicm":
                    {
                        return VolumeUnitOfMeasure.cubicm;
                    }
                case "cubicyd":
                    {
                        return VolumeUnitOfMeasure.cubicyd;
                    }
                case "cup":
                    {
                        return VolumeUnitOfMeasure.cup;
                    }
                case "fluidoz":
                    {
                        return VolumeUnitOfMeasure.fluidoz;
                    }
                case "gallon":
                    {
                        return VolumeUnitOfMeasure.gallon;
                    }
                case "liter":
                    {
                        return VolumeUnitOfMeasure.liter;
                    }
                case "milliliter":
                    {
                        return VolumeUnitOfMeasure.milliliter;
                    }
                case "ounce":
                    {
                        return VolumeUnitOfMeasure.ounce;
                    }
                case "pint":
                    {
                        return VolumeUnitOfMeasure.pint;
                    }
                case "quart":
                    {
                        return VolumeUnitOfMeasure.quart;
                    }

            }

            return VolumeUnitOfMeasure.quart;
        }
        /// <summary>
        /// 尺寸单位
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private LengthUnitOfMeasure GetLengthUnitOfMeasure(string values)
        {
            // ToUpper is called on values itself, so this relies on callers passing non-empty
            // text. Upper-casing lets "mm" match MM, while "inches" reaches IN only through the
            // fallback.
            switch (values.ToUpper())
            {
                case "CM":
                    {
                        return LengthUnitOfMeasure.CM;
                    }
                case "FT":
                    {
                        return LengthUnitOfMeasure.FT;
                    }
                case "IN":
                    {
                        return LengthUnitOfMeasure.IN;
                    }
                case "M":
                    {
                        return LengthUnitOfMeasure.M;
                    }
                case "MM":
                    {
                        return LengthUnitOfMeasure.MM;
                    }
            }

            return LengthUnitOfMeasure.IN;
        }
        /// <summary>
        /// 电流单位
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private AmperageUnitOfMeasure GetAmperageUnitOfMeasure(string values)
        {
            // Like the length lookup, this calls a method on values, so it needs non-null text.
            // Six units are recognized in any letter case; unmatched text such as "A" returns
            // kiloamps.
            switch (values.ToLower())
            {
                case "amps":
                    {
                        return AmperageUnitOfMeasure.amps;
                    }
                case "kiloamps":
                    {
                        return AmperageUnitOfMeasure.kiloamps;
                    }
                case "microamps":
                    {
                        return AmperageUnitOfMeasure.microamps;
                    }
                case "milliamps":
                    {
                        return AmperageUnitOfMeasure.milliamps;
                    }
                case "nanoamps":
                    {
                        return AmperageUnitOfMeasure.nanoamps;
                    }
                case "picoamps":
                    {
                        return AmperageUnitOfMeasure.picoamps;
                    }
            }

            return AmperageUnitOfMeasure.kiloamps;
        }



        /// <summary>
        /// 体育用品内容
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private SportsTargetGender GetSportsTargetGender(string values)
        {
            // Only exact lowercase "female", "male" and "unisex" match; anything else, including
            // "Unisex", returns female.
            switch (values)
            {
                case "female":
                    {
                        return SportsTargetGender.female;
                    }
                case "male":
                    {
                        return SportsTargetGender.male;
                    }
                case "unisex":
                    {
                        return SportsTargetGender.unisex;
                    }
            }

            return SportsTargetGender.female;
        }
        /// <summary>
        /// 型号
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        private SportsProductType GetSportsProductType(string keys)
        {
            // Seven product types are matched exactly, and SportingGoods is both one of them and
            // the fallback for any other keys.
            switch (keys)
            {
                case "SportingGoods":
                    {
                        return SportsProductType.SportingGoods;
                    }
                case "GolfClubHybrid":
                    {
                        return SportsProductType.GolfClubHybrid;
                    }
                case "GolfClubIron":
                    {
                        return SportsProductType.GolfClubIron;
                    }
                case "GolfClubPutter":
                    {
                        return SportsProductType.GolfClubPutter;
                    }
                case "GolfClubs":
                    {
                        return SportsProductType.GolfClubs;
                    }
                case "GolfClubWedge":
                    {
                        return SportsProductType.GolfClubWedge;
                    }
                case "GolfClubWood":
                    {
                        return SportsProductType.GolfClubWood;
                    }
            }

            return SportsProductType.SportingGoods;
        }
    }
}
