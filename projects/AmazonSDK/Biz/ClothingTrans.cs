/*
 * Turns a product's loose key/value attributes into an Amazon clothing feed object. TransData
 * walks the property list once and sorts each entry three ways: plain text goes straight onto the
 * classification data, enum text goes through the private Get* mappers, and multi-valued keys and
 * measured sizes are gathered into local lists and dimension holders. Those gathered values are
 * attached after the loop. The variation data is then chosen from the VariationTheme key and the
 * Sellproinfos string. A local flag records whether anything that counts was written, and the
 * method returns null when it was not.
 */
using AmazonSDK.DTO;
using AmazonSDK.Request;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;

namespace AmazonSDK.Biz
{
    /// <summary>
    /// Fills a Clothing object through the TransData override of BaseTrans. GetSellProertyList,
    /// used below, is inherited from BaseTrans.
    /// </summary>
    public class ClothingTrans : BaseTrans
    {
        /// <summary>
        /// Builds a Clothing whose ClassificationData is always set and whose VariationData is
        /// always set. The result is null unless some step below sets flag. Attributes whose key is
        /// not listed in the switch are ignored.
        /// </summary>
        public override object TransData(string keys, SpProductDTO spProductDTO)
        {
            Clothing clothing = new Clothing();
            ClothingVariationData clothingVariationData = new ClothingVariationData();
            ClothingClassificationData clothingClassificationData = new ClothingClassificationData();
            // Dimension holders gather a value and its unit from two separate keys. They are
            // attached only after the loop, so a unit key may come before or after its value key.
            ClothingSizeDimension chestSize = new ClothingSizeDimension();
            ClothingClassificationDataCupSize cupSize = ClothingClassificationDataCupSize.A;
            // Multi-valued keys collect here in input order and become arrays after the loop. A
            // repeated key adds another entry rather than replacing the last one.
            List<string> departmentList = new List<string>();
            List<string> externalTestingCertificationList = new List<string>();
            List<string> occasionAndLifestyleList = new List<string>();
            List<ClothingClassificationDataPerformanceRating> performanceRatingList = new List<ClothingClassificationDataPerformanceRating>();
            List<string> specialFeatureList = new List<string>();
            List<string> specificUsesList = new List<string>();
            List<string> StyleKeywordsList = new List<string>();
            LengthDimension heelHeight = new LengthDimension();
            ClothingSizeDimension inseamLength = new ClothingSizeDimension();
            LengthDimension itemRise = new LengthDimension();
            ClothingSizeDimension neckSize = new ClothingSizeDimension();
            ClothingSizeDimension sleeveLength = new ClothingSizeDimension();
            StringLengthOptionalDimension shaftHeight = new StringLengthOptionalDimension();
            ClothingSizeDimension waistSize = new ClothingSizeDimension();
            ClothingSizeDimension clothingVolume = new ClothingSizeDimension();
            VolumeDimension volume = new VolumeDimension();
            // Keeps the raw VariationTheme text so the parent/child decision at the end can tell
            // whether the key was given at all.
            string variattionTheme = null;
            // Becomes true once any attribute that counts is written. CountryName, CupSize,
            // ShaftHeight and the Volume attachment do not set it by themselves.
            bool flag = false;
            // When spProductDTO is null this block is skipped, as are the Sellerwarranty and
            // Sellproinfos checks below.
            if (spProductDTO != null && spProductDTO.SpPropertyDTOList != null && spProductDTO.SpPropertyDTOList.Count > 0)
            {
                foreach (SpPropertyDTO spProperty in spProductDTO.SpPropertyDTOList)
                {
                    string spValue = spProperty.Value;
                    // Entries with an empty value or an empty key are skipped. So every mapper
                    // called from the switch gets a non-null string, and its ToLower or ToUpper
                    // call is safe.
                    if (!string.IsNullOrEmpty(spValue) && !string.IsNullOrEmpty(spProperty.Propertykeys))
                    {
                        // String switch matching is exact and case-sensitive: "opacity" and
                        // "seasons" match only in lowercase, and "Opacity" would fall to default.
                        // For single-valued keys, a repeated key overwrites the earlier value, so
                        // the last one wins.
                        switch (spProperty.Propertykeys)
                        {
                            case "VariationTheme": 
                                flag = true; variattionTheme = spValue;
                                // Unknown theme text maps to Color, but variattionTheme still
                                // holds the raw text, so the theme is still marked as specified
                                // later.
                                clothingVariationData.VariationTheme = GetClothingVariationDataVariationTheme(spValue);
                                break;
                            case "ColorMap": 
                                flag = true;
                                clothingClassificationData.ColorMap = spValue;
                                break;
                            case "SizeMap": 
                                flag = true;
                                clothingClassificationData.SizeMap = spValue;
                                break;
                            case "BeltStyle":
                                flag = true;
                                clothingClassificationData.BeltStyle = spValue;
                                break;
                            case "BottomStyle":
                                flag = true;
                                clothingClassificationData.BottomStyle = spValue;
                                break;
                            // Stores the original string only when it converts to a positive
                            // integer. For example "3" is kept, while "0" is dropped and leaves
                            // flag unchanged.
                            case "ButtonQuantity": if (DataConvert.ToInt(spValue) > 0) { flag = true; clothingClassificationData.ButtonQuantity = spValue; } break;
                            case "CareInstructions":
                                flag = true;
                                clothingClassificationData.CareInstructions = spValue;
                                break;
                            case "ChestSize":
                                // Only the number is stored here; whether it reaches the output
                                // depends on the positive-value check after the loop.
                                chestSize.Value = DataConvert.ToDecimal(spValue);
                                break;
                            case "ChestSizeUnitOfMeasure":
                                // Unit text is upper-cased before mapping, so "in" and "IN" both
                                // give IN. Anything other than CM or IN also gives IN.
                                chestSize.unitOfMeasure = GetClothingSizeUnitOfMeasure(spValue);
                                break;
                            case "ClosureType":
                                flag = true;
                                clothingClassificationData.ClosureType = spValue;
                                break;
                            case "CollarType":
                                flag = true;
                                clothingClassificationData.CollarType = spValue;
                                break;
                            // Stored but does not set flag, so a product carrying only CountryName
                            // still returns null.
                            case "CountryName":
                                clothingClassificationData.CountryName = spValue;
                                break;
                            case "CuffType":
                                flag = true;
                                clothingClassificationData.CuffType = spValue;
                                break;
                            case "CupSize":
                                // Anything not in the cup-size table maps to D. The Specified flag
                                // is set so the enum value is treated as present; the key does not
                                // set flag.
                                cupSize = GetClothingClassificationDataCupSize(spValue);
                                clothingClassificationData.CupSize = cupSize;
                                clothingClassificationData.CupSizeSpecified = true;
                                break;
                            case "Department":
                                departmentList.Add(spValue);
                                break;
                            case "ExternalTestingCertification":
                                externalTestingCertificationList.Add(spValue);
                                break;
                            case "FabricType":
                                flag = true;
                                clothingClassificationData.FabricType = spValue;
                                break;
                            case "FabricWash":
                                flag = true;
                                clothingClassificationData.FabricWash = spValue;
                                break;
                            case "FitType":
                                flag = true;
                                clothingClassificationData.FitType = spValue;
                                break;
                            case "HeelHeight":
                                // A heel height of 0 is later discarded, and so is its unit.
                                heelHeight.Value = DataConvert.ToDecimal(spValue);
                                break;
                            case "HeelHeightUnitOfMeasure":
                                heelHeight.unitOfMeasure = GetLengthUnitOfMeasure(spValue);
                                break;
                            case "IncludedComponents":
                                flag = true;
                                clothingClassificationData.IncludedComponents = spValue;
                                break;
                            case "InnerMaterial":
                                flag = true;
                                clothingClassificationData.InnerMaterial = spValue;
                                break;
                            case "InseamLength":
                                inseamLength.Value = DataConvert.ToDecimal(spValue);
                                break;
                            case "InseamLengthUnitOfMeasure":
                                inseamLength.unitOfMeasure = GetClothingSizeUnitOfMeasure(spValue);
                                break;
                            case "IsAdultProduct":
                                flag = true;
                                // Converted with DataConvert.ToBoolean. flag is set whatever the
                                // converted result is.
                                clothingClassificationData.IsAdultProduct = DataConvert.ToBoolean(spValue);
                                break;
                            case "ItemRise":
                                itemRise.Value = DataConvert.ToDecimal(spValue);
                                break;
                            case "ItemRiseUnitOfMeasure":
                                itemRise.unitOfMeasure = GetLengthUnitOfMeasure(spValue);
                                break;
                            case "LaptopCapacity":
                                flag = true;
                                clothingClassificationData.LaptopCapacity = spValue;
                                break;
                            case "LegDiameter":
                                flag = true;
                                clothingClassificationData.LegDiameter = spValue;
                                break;
                            case "LegStyle":
                                flag = true;
                                clothingClassificationData.LegStyle = spValue;
                                break;
                            case "MaterialComposition":
                                flag = true;
                                clothingClassificationData.MaterialComposition = spValue;
                                break;
                            case "MaterialType":
                                flag = true;
                                clothingClassificationData.MaterialType = spValue;
                                break;
                            case "ModelName":
                                flag = true;
                                clothingClassificationData.ModelName = spValue;
                                break;
                            case "ModelNumber":
                                flag = true;
                                clothingClassificationData.ModelNumber = spValue;
                                break;
                            // Requires a positive integer of exactly four characters. For example
                            // "2019" passes both checks, "19" fails the length check and "0000"
                            // fails the value check.
                            case "ModelYear": if ((DataConvert.ToInt(spValue) > 0) && (spValue.Length == 4)) { flag = true; clothingClassificationData.ModelYear = spValue; } break;
                            case "NeckSize":
                                neckSize.Value = DataConvert.ToDecimal(spValue);
                                break;
                            case "NeckSizeUnitOfMeasure":
                                neckSize.unitOfMeasure = GetClothingSizeUnitOfMeasure(spValue);
                                break;
                            case "NeckStyle":
                                flag = true;
                                clothingClassificationData.NeckStyle = spValue;
                                break;
                            case "OccasionLifestyle":
                                occasionAndLifestyleList.Add(spValue);
                                break;
                            case "opacity":
                                flag = true;
                                clothingClassificationData.Opacity = spValue;
                                break;
                            case "OuterMaterial":
                                flag = true;
                                clothingClassificationData.OuterMaterial = spValue;
                                break;
                            case "PatternStyle":
                                flag = true;
                                clothingClassificationData.PatternStyle = spValue;
                                break;
                            case "PerformanceRating":
                                // Only the first PerformanceRating is kept, so the resulting array
                                // never has more than one element. Later ones are ignored.
                                if (performanceRatingList.Count < 1) { performanceRatingList.Add(GetClothingClassificationDataPerformanceRating(spValue)); }
                                break;
                            case "RiseStyle":
                                flag = true;
                                clothingClassificationData.RiseStyle = spValue;
                                break;
                            case "seasons":
                                flag = true;
                                clothingClassificationData.Season = spValue;
                                break;
                            case "ShaftDiameter":
                                flag = true;
                                clothingClassificationData.ShaftDiameter = spValue;
                                break;
                            case "ShaftHeight":
                                // Kept as text and attached at once, with no positive-value check
                                // and without setting flag.
                                shaftHeight.Value = spValue;
                                clothingClassificationData.ShaftHeight = shaftHeight;
                                break;
                            case "ShoeWidth":
                                flag = true;
                                clothingClassificationData.ShoeWidth = spValue;
                                break;
                            case "SleeveLength":
                                sleeveLength.Value = DataConvert.ToDecimal(spValue);
                                break;
                            case "SleeveLengthUnitOfMeasure":
                                sleeveLength.unitOfMeasure = GetClothingSizeUnitOfMeasure(spValue);
                                break;
                            case "SleeveType":
                                flag = true;
                                clothingClassificationData.SleeveType = spValue;
                                break;
                            case "SoleMaterial":
                                flag = true;
                                clothingClassificationData.SoleMaterial = spValue;
                                break;
                            case "SpecialFeature":
                                specialFeatureList.Add(spValue);
                                break;
                            case "SpecificUsesForProduct":
                                specificUsesList.Add(spValue);
                                break;
                            case "StrapType":
                                flag = true;
                                clothingClassificationData.StrapType = spValue;
                                break;
                            case "StyleKeyword":
                                StyleKeywordsList.Add(spValue);
                                break;
                            case "StyleName":
                                flag = true;
                                clothingClassificationData.StyleName = spValue;
                                break;
                            case "Theme":
                                flag = true;
                                clothingClassificationData.Theme = spValue;
                                break;
                            case "TopStyle":
                                flag = true;
                                clothingClassificationData.TopStyle = spValue;
                                break;
                            case "ToeShape":
                                flag = true;
                                clothingClassificationData.ToeShape = spValue;
                                break;
                            case "UnderwireType":
                                flag = true;
                                clothingClassificationData.UnderwireType = spValue;
                                break;
                            case "WaistSize":
                                waistSize.Value = DataConvert.ToDecimal(spValue);
                                break;
                            case "WaistSizeUnitOfMeasure":
                                waistSize.unitOfMeasure = GetClothingSizeUnitOfMeasure(spValue);
                                break;
                            case "WaistStyle":
                                flag = true;
                                clothingClassificationData.WaistStyle = spValue;
                                break;
                            case "WaterResistanceLevel":
                                flag = true;
                                // Text is lower-cased before mapping, and unknown text maps to
                                // not_water_resistant. The Specified flag marks the value as
                                // present.
                                clothingClassificationData.WaterResistanceLevel = GetClothingClassificationDataWaterResistanceLevel(spValue);
                                clothingClassificationData.WaterResistanceLevelSpecified = true;
                                break;
                            case "WheelType":
                                flag = true;
                                clothingClassificationData.WheelType = spValue;
                                break;
                            case "TargetGender":
                                flag = true;
                                // Lower-cased before mapping, so "Male" gives male. Any
                                // unrecognised text gives female.
                                clothingClassificationData.TargetGender = GetClothingClassificationDataTargetGender(spValue);
                                clothingClassificationData.TargetGenderSpecified = true;
                                break;
                            case "HeelType":
                                flag = true;
                                clothingClassificationData.HeelType = spValue;
                                break;
                            case "ContainerVolume":
                                // Sets flag even when the value is not positive. The volume itself
                                // is attached only when its value is above 0, so "0" yields flag
                                // true with no volume.
                                flag = true;
                                volume.Value = DataConvert.ToDecimal(spValue);
                                break;
                            case "FrontPleatType":
                                flag = true;
                                clothingClassificationData.FrontPleatType = spValue;
                                break;
                            case "VolumeUnitOfMeasure":
                                flag = true;
                                // Also sets flag. Only the exact strings "liter" and "milliliter"
                                // are recognised, and anything else becomes liter.
                                volume.unitOfMeasure = GetVolumeUnitOfMeasure(spValue);
                                break;
                            case "ControlType":
                                flag = true;
                                clothingClassificationData.ControlType = spValue;
                                break;
                            default:
                                //继续
                                break;
                        }
                    }
                }
                // Evaluated only inside the property-list block, so keys is ignored when the list
                // is null or empty. Example: "SockSHosiery" lower-cases to "sockshosiery" and
                // gives SocksHosiery.
                if (!string.IsNullOrEmpty(keys))
                {
                    flag = true;
                    clothingClassificationData.ClothingType =
                        GetClothingClassificationDataClothingType(keys);
                }
                if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                {
                    flag = true;
                    // Trimmed before storing, so surrounding spaces never reach the feed. The same
                    // applies to Warnings.
                    clothingClassificationData.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                }
                if (!string.IsNullOrEmpty(spProductDTO.Warnings))
                {
                    flag = true;
                    clothingClassificationData.Warnings = spProductDTO.Warnings.Trim();
                }
            }

            // Each size dimension is attached only when its value is above 0. Example: ChestSize
            // "38" with unit "cm" gives 38 CM, while "0" leaves ChestSize unset even if a unit was
            // given.
            if (chestSize.Value > 0)
            {
                flag = true;
                clothingClassificationData.ChestSize = chestSize;
            }
            // The lists are created at the top and are never null here. The Count check means an
            // empty array is never assigned, so absent keys leave the property unset.
            if (departmentList != null && departmentList.Count > 0)
            {
                flag = true;
                // Copies the list into a fixed array because the classification property is
                // array-typed. The order of the input entries is kept.
                string[] array = new String[departmentList.Count];
                departmentList.CopyTo(array);
                clothingClassificationData.Department = array;
            }
            if (externalTestingCertificationList != null && externalTestingCertificationList.Count > 0)
            {
                flag = true;
                string[] array = new String[externalTestingCertificationList.Count];
                externalTestingCertificationList.CopyTo(array);
                clothingClassificationData.ExternalTestingCertification = array;
            }
            if (occasionAndLifestyleList != null && occasionAndLifestyleList.Count > 0)
            {
                flag = true;
                string[] array = new String[occasionAndLifestyleList.Count];
                occasionAndLifestyleList.CopyTo(array);
                clothingClassificationData.OccasionAndLifestyle = array;
            }
            // At most one element, because of the guard in the PerformanceRating case.
            if (performanceRatingList != null && performanceRatingList.Count > 0)
            {
                flag = true;
                ClothingClassificationDataPerformanceRating[] array = new ClothingClassificationDataPerformanceRating[performanceRatingList.Count];
                performanceRatingList.CopyTo(array);
                clothingClassificationData.PerformanceRating = array;
            }
            if (specialFeatureList != null && specialFeatureList.Count > 0)
            {
                flag = true;
                string[] array = new String[specialFeatureList.Count];
                specialFeatureList.CopyTo(array);
                clothingClassificationData.SpecialFeature = array;
            }
            if (specificUsesList != null && specificUsesList.Count > 0)
            {
                flag = true;
                string[] array = new String[specificUsesList.Count];
                specificUsesList.CopyTo(array);
                clothingClassificationData.SpecificUses = array;
            }
            if (StyleKeywordsList != null && StyleKeywordsList.Count > 0)
            {
                flag = true;
                string[] array = new String[StyleKeywordsList.Count];
                StyleKeywordsList.CopyTo(array);
                clothingClassificationData.StyleKeywords = array;
            }

            // Same positive-value rule as the size dimensions, but using length units that default
            // to CM.
            if (heelHeight.Value > 0)
            {
                flag = true;
                clothingClassificationData.HeelHeight = heelHeight;
            }
            if (inseamLength.Value > 0)
            {
                flag = true;
                clothingClassificationData.InseamLength = inseamLength;
            }
            if (itemRise.Value > 0)
            {
                flag = true;
                clothingClassificationData.ItemRise = itemRise;
            }
            if (neckSize.Value > 0)
            {
                flag = true;
                clothingClassificationData.NeckSize = neckSize;
            }
            if (sleeveLength.Value > 0)
            {
                flag = true;
                clothingClassificationData.SleeveLength = sleeveLength;
            }
            if (waistSize.Value > 0)
            {
                flag = true;
                clothingClassificationData.WaistSize = waistSize;
            }
            // Attaches the volume without touching flag; flag for volume comes only from the
            // ContainerVolume and VolumeUnitOfMeasure cases.
            if (volume.Value > 0)
            {
                clothingClassificationData.Volume = volume;
            }
            // Checked outside the property-list block with its own null guard, so it counts even
            // when the list is empty. Unlike country and warnings, it is not trimmed.
            if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellerwarranty))
            {
                flag = true;
                clothingClassificationData.SellerWarrantyDescription = spProductDTO.Sellerwarranty;
            }

            // With a theme: the item is marked as parent and both Specified flags are set.
            if (!string.IsNullOrEmpty(variattionTheme))
            {
                clothingVariationData.Parentage = ClothingVariationDataParentage.parent;
                clothingVariationData.ParentageSpecified = true;
                clothingVariationData.VariationThemeSpecified = true;
                clothing.VariationData = clothingVariationData;
            }
            else
            {
                // Without a theme: parent with theme Size, and the Specified flags are left as
                // they are. The variation data alone never sets flag.
                clothingVariationData.Parentage = ClothingVariationDataParentage.parent;
                clothingVariationData.VariationTheme = ClothingVariationDataVariationTheme.Size;
                clothing.VariationData = clothingVariationData;
            }
            // Runs after the parent decision above, so a usable Sellproinfos string overrides it
            // and marks the item as child. This branch does not touch flag.
            if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
            {
                PropertySetValueHelper helper = new PropertySetValueHelper();
                Dictionary<string, string> dic = null;
                // Parsed by the inherited GetSellProertyList. When it returns null, the variation
                // data stays as set above.
                dic = GetSellProertyList(spProductDTO.Sellproinfos);
                if (dic != null)
                {
                    // Passes the parsed dictionary to PropertySetValueHelper.SetValues together
                    // with the variation data, before Parentage is forced to child.
                    helper.SetValues(clothingVariationData, dic);
                    clothingVariationData.Parentage = ClothingVariationDataParentage.child;
                    clothingVariationData.ParentageSpecified = true;
                    clothingVariationData.VariationThemeSpecified = true;
                    clothing.VariationData = clothingVariationData;
                }
            }
            // Attached unconditionally, so a returned object always has classification data,
            // possibly with few fields set.
            clothing.ClassificationData = clothingClassificationData;

            // null tells the caller that no counted clothing attribute was produced for this
            // product.
            if (flag)
            {
                return clothing;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Case-sensitive: only exactly "liter" or "milliliter" match, and every other value gives
        /// liter.
        /// </summary>
        private VolumeUnitOfMeasure GetVolumeUnitOfMeasure(string values)
        {
            switch (values)
            {
                case "liter":
                    return VolumeUnitOfMeasure.liter;
                case "milliliter":
                    return VolumeUnitOfMeasure.milliliter;
                default:
                    return VolumeUnitOfMeasure.liter;
            }
        }

        /// <summary>
        /// Case-sensitive: "Color", "Size" and "SizeColor" match exactly, and all else, including
        /// "color", gives Color.
        /// </summary>
        private ClothingVariationDataVariationTheme GetClothingVariationDataVariationTheme(string values)
        {
            switch (values)
            {
                case "Color":
                    return ClothingVariationDataVariationTheme.Color;
                case "Size":
                    return ClothingVariationDataVariationTheme.Size;
                case "SizeColor":
                    return ClothingVariationDataVariationTheme.SizeColor;
                default:
                    return ClothingVariationDataVariationTheme.Color;
            }
        }

        private ClothingClassificationDataTargetGender GetClothingClassificationDataTargetGender(
            string values)
        {
            // Callers pass non-empty text; lower-casing makes the match case-insensitive.
            switch (values.ToLower())
            {
                case "male":
                    return ClothingClassificationDataTargetGender.male;
                case "female":
                    return ClothingClassificationDataTargetGender.female;
                case "unisex":
                    return ClothingClassificationDataTargetGender.unisex;
                default:
                    return ClothingClassificationDataTargetGender.female;
            }
        }

        private ClothingClassificationDataWaterResistanceLevel
            GetClothingClassificationDataWaterResistanceLevel(string values)
        {
            switch (values.ToLower())
            {
                case "not_water_resistant":
                    return ClothingClassificationDataWaterResistanceLevel.not_water_resistant;
                case "water_resistant":
                    return ClothingClassificationDataWaterResistanceLevel.water_resistant;
                case "waterproof":
                    return ClothingClassificationDataWaterResistanceLevel.waterproof;
                default:
                    return ClothingClassificationDataWaterResistanceLevel.not_water_resistant;
            }
        }

        /// <summary>
        /// Case-sensitive match on four names; unmatched text gives Sunproof.
        /// </summary>
        private ClothingClassificationDataPerformanceRating GetClothingClassificationDataPerformanceRating(string values)
        {
            switch (values)
            {
                case "Sunproof":
                    return ClothingClassificationDataPerformanceRating.Sunproof;
                case "Weatherproof":
                    return ClothingClassificationDataPerformanceRating.Weatherproof;
                case "Waterproof":
                    return ClothingClassificationDataPerformanceRating.Waterproof;
                case "Windproof":
                    return ClothingClassificationDataPerformanceRating.Windproof;
                default:
                    return ClothingClassificationDataPerformanceRating.Sunproof;
            }
        }

        /// <summary>
        /// Upper-cased first, so "mm" gives MM; unmatched units give CM.
        /// </summary>
        private LengthUnitOfMeasure GetLengthUnitOfMeasure(string values)
        {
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
                default:
                    return LengthUnitOfMeasure.CM;
            }
        }

        /// <summary>
        /// Upper-cased first, so "free" gives Free and "dd" gives DD; unmatched text gives D.
        /// </summary>
        private ClothingClassificationDataCupSize GetClothingClassificationDataCupSize(string values)
        {
            switch (values.ToUpper())
            {
                case "A":
                    return ClothingClassificationDataCupSize.A;
                case "AA":
                    return ClothingClassificationDataCupSize.AA;
                case "B":
                    return ClothingClassificationDataCupSize.B;
                case "C":
                    return ClothingClassificationDataCupSize.C;
                case "D":
                    return ClothingClassificationDataCupSize.D;
                case "DD":
                    return ClothingClassificationDataCupSize.DD;
                case "DDD":
                    return ClothingClassificationDataCupSize.DDD;
                case "E":
                    return ClothingClassificationDataCupSize.E;
                case "EE":
                    return ClothingClassificationDataCupSize.EE;
                case "F":
                    return ClothingClassificationDataCupSize.F;
                case "FF":
                    return ClothingClassificationDataCupSize.FF;
                case "FREE":
                    return ClothingClassificationDataCupSize.Free;
                case "G":
                    return ClothingClassificationDataCupSize.G;
                case "GG":
                    return ClothingClassificationDataCupSize.GG;
                case "H":
                    return ClothingClassificationDataCupSize.H;
                case "I":
                    return ClothingClassificationDataCupSize.I;
                case "J":
                    return ClothingClassificationDataCupSize.J;
                default:
                    return ClothingClassificationDataCupSize.D;
            }
        }

        /// <summary>
        /// Only CM and IN exist here; every other unit, such as "MM", gives IN.
        /// </summary>
        private ClothingSizeUnitOfMeasure GetClothingSizeUnitOfMeasure(string values)
        {
            switch (values.ToUpper())
            {
                case "CM":
                    return ClothingSizeUnitOfMeasure.CM;
                case "IN":
                    return ClothingSizeUnitOfMeasure.IN;
                default:
                    return ClothingSizeUnitOfMeasure.IN;
            }
        }

        /// <summary>
        /// Lower-cased table of clothing types; any unmatched keys value gives Shirt.
        /// </summary>
        private ClothingClassificationDataClothingType GetClothingClassificationDataClothingType(
            string keys)
        {
            switch (keys.ToLower())
            {
                case "accessory":
                    return ClothingClassificationDataClothingType.Accessory;
                case "bag":
                    return ClothingClassificationDataClothingType.Bag;
                case "blazer":
                    return ClothingClassificationDataClothingType.Blazer;
                case "bra":
                    return ClothingClassificationDataClothingType.Bra;
                case "chanchanko":
                    return ClothingClassificationDataClothingType.Chanchanko;
                case "dress":
                    return ClothingClassificationDataClothingType.Dress;
                case "hat":
                    return ClothingClassificationDataClothingType.Hat;
                case "homeaccessory":
                    return ClothingClassificationDataClothingType.HomeAccessory;
                case "jewelry":
                    return ClothingClassificationDataClothingType.Jewelry;
                case "jinbei":
                    return ClothingClassificationDataClothingType.Jinbei;
                case "kimono":
                    return ClothingClassificationDataClothingType.Kimono;
                case "nonapparelmisc":
                    return ClothingClassificationDataClothingType.NonApparelMisc;
                case "obi":
                    return ClothingClassificationDataClothingType.Obi;
                case "outerwear":
                    return ClothingClassificationDataClothingType.Outerwear;
                case "pants":
                    return ClothingClassificationDataClothingType.Pants;
                case "personalbodycare":
                    return ClothingClassificationDataClothingType.PersonalBodyCare;
                case "shirt":
                    return ClothingClassificationDataClothingType.Shirt;
                case "shoes":
                    return ClothingClassificationDataClothingType.Shoes;
                case "shorts":
                    return ClothingClassificationDataClothingType.Shorts;
                case "skirt":
                    return ClothingClassificationDataClothingType.Skirt;
                case "sleepwear":
                    return ClothingClassificationDataClothingType.Sleepwear;
                case "sockshosiery":
                    return ClothingClassificationDataClothingType.SocksHosiery;
                case "suit":
                    return ClothingClassificationDataClothingType.Suit;
                case "sweater":
                    return ClothingClassificationDataClothingType.Sweater;
                case "swimwear":
                    return ClothingClassificationDataClothingType.Swimwear;
                case "underwear":
                    return ClothingClassificationDataClothingType.Underwear;
                case "yukata":
                    return ClothingClassificationDataClothingType.Yukata;
                default:
                    return ClothingClassificationDataClothingType.Shirt;
            }
        }
    }
}
