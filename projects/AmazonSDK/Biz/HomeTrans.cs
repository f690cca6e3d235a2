/*
 * Builds a Home listing object from a seller product DTO for one of five home categories, chosen
 * by the keys string. TransData makes one pass over the DTO's property list. A few shared fields
 * are set on the Home object directly, and category fields go onto that category's object or its
 * variation data. After the loop, the DTO-level country and package quantity are applied. A second
 * stage decides, from a variation theme and the Sellproinfos text, whether variation data is
 * attached and which Parentage value is used. The category object is then wrapped in
 * HomeProductType, and the private helpers turn raw strings into request enums, falling back to a
 * default for unknown input.
 */
using AmazonSDK.DTO;
using AmazonSDK.Request;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;

namespace AmazonSDK.Biz
{
    /// <summary>
    /// Category is chosen per call by the keys string, and TransData keeps no state between calls.
    /// </summary>
    public class HomeTrans : BaseTrans
    {
        /// <summary>
        /// Returns a filled Home, or null when no field was set at all, for example when
        /// spProductDTO is null or every property has an empty value or key. Stage one copies
        /// properties, stage two adds variation data and Parentage, and ProductType is attached
        /// only if a category-specific field was set.
        /// </summary>
        public override object TransData(string keys, SpProductDTO spProductDTO)
        {
            Home data = new Home();

            // All five category objects are created up front; only the one matching keys is put
            // into productData.Item, and the others are dropped.
            HomeProductType productData = new HomeProductType();
            BedAndBath bedAndbath = new BedAndBath();
            FurnitureAndDecor furnitureAndDecor = new FurnitureAndDecor();
            Kitchen Kitchen = new Kitchen();
            OutdoorLiving OutdoorLiving = new OutdoorLiving();
            SeedsAndPlants SeedsAndPlants = new SeedsAndPlants();

            // These variation objects collect the theme (and Scent for BedAndBath) during the
            // loop, but reach the output only if the second stage attaches them.
            BedAndBathVariationData bedAndBathVariationData = new BedAndBathVariationData();
            FurnitureAndDecorVariationData furnitureAndDecorVariationData = new FurnitureAndDecorVariationData();
            KitchenVariationData KitchenVariationData = new KitchenVariationData();
            OutdoorLivingVariationData OutdoorLivingVariationData = new OutdoorLivingVariationData();
            SeedsAndPlantsVariationData SeedsAndPlantsVariationData = new SeedsAndPlantsVariationData();
            // One LengthDimension instance is shared across loop iterations, so Spread and
            // SpreadUnitOfMeasure can arrive in either order and still end up in the same object.
            LengthDimension LengthDimensions = new LengthDimension();

            // Holds the raw VariationTheme string; it only serves as a marker that a theme was
            // given, while the enum value is stored on the variation data.
            string sellerVarTempValue = null;
            // Collects every accepted SunsetClimateZone value in input order, duplicates included.
            List<string> sunsetClimateZones = new List<string>();

            // datahashValue records that anything at all was set, which decides between returning
            // data and null; productTypeValue records that a category field was set, which decides
            // whether ProductType is attached.
            bool datahashValue = false, productTypeValue = false;

            // With a null DTO or an empty list this whole stage is skipped, so Parentage, country
            // and package quantity stay unset.
            if (spProductDTO != null && spProductDTO.SpPropertyDTOList != null && spProductDTO.SpPropertyDTOList.Count > 0)
            {
                sellerVarTempValue = null;
                foreach (SpPropertyDTO pd in spProductDTO.SpPropertyDTOList)
                {
                    // Properties with an empty value or an empty key are skipped, so an empty
                    // string can never clear a value set earlier.
                    string proValue = pd.Value;
                    //验证是否为空
                    if (string.IsNullOrEmpty(proValue) || string.IsNullOrEmpty(pd.Propertykeys))
                        continue;
                    //通用类型数据Hash
                    bool isHash = true;
                    // These three keys apply to every category; each case ends in continue, so
                    // they never reach the category switches below.
                    switch (pd.Propertykeys)
                    {
                        case "ItemPackageQuantity":
                            isHash = false;
                            // Only positive quantities are kept; for "0" or "-2" nothing is set
                            // and the property is otherwise dropped.
                            if (DataConvert.ToInt(proValue) > 0)
                            {
                                datahashValue = true;
                                // May be overwritten after the loop by
                                // spProductDTO.ItemPackageQuantity, which is applied later and
                                // wins.
                                data.ItemPackageQuantity = proValue;
                            }                            
                            continue;
                        case "RegionOfOrigin":
                            isHash = false;
                            datahashValue = true;
                            data.RegionOfOrigin = proValue;
                            continue;
                        case "SizeMap":
                            isHash = false;
                            datahashValue = true;
                            data.SizeMap = proValue;
                            continue;
                    }
                    //数据Hash
                    if (!string.IsNullOrEmpty(keys))
                    {
                        if (isHash)
                        {
                            // Category names are compared exactly and case-sensitively; a keys
                            // value that matches none of the five falls through, and its
                            // properties are ignored.
                            if (keys == "BedAndBath")
                            {
                                switch (pd.Propertykeys)
                                {
                                    // A repeated property key overwrites the earlier value,
                                    // because each case simply assigns.
                                    case "Material":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        bedAndbath.Material = proValue;
                                        break;
                                    case "Wattage":
                                        // Wattage is parsed twice, once for the positivity test
                                        // and once for the stored decimal; zero or negative values
                                        // leave Wattage unset.
                                        if (DataConvert.ToDecimal(proValue) > 0)
                                        {
                                            datahashValue = true;
                                            productTypeValue = true;
                                            bedAndbath.Wattage = DataConvert.ToDecimal(proValue);
                                        }
                                        break;
                                    case "IsStainResistant":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        bedAndbath.IsStainResistant = DataConvert.ToBoolean(proValue);
                                        // The Specified flag is set together with the value so the
                                        // boolean is emitted even when it is false.
                                        bedAndbath.IsStainResistantSpecified = true;
                                        break;
                                    case "NumberOfItems":
                                        if (DataConvert.ToInt(proValue) > 0)
                                        {
                                            datahashValue = true;
                                            productTypeValue = true;
                                            // NumberOfItems is stored under NumberOfSets as the
                                            // original string, after checking that it parses to a
                                            // positive int.
                                            bedAndbath.NumberOfSets = proValue;
                                        }
                                        break;
                                    case "ThreadCount":
                                        if (DataConvert.ToInt(proValue) > 0)
                                        {
                                            datahashValue = true;
                                            productTypeValue = true;
                                            bedAndbath.ThreadCount = proValue;
                                        }
                                        break;
                                    // Scent is handled only for BedAndBath and goes onto the
                                    // variation data, so it appears in the output only if a theme
                                    // or Sellproinfos later attaches that variation object.
                                    case "Scent":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        bedAndBathVariationData.Scent = proValue;
                                        break;
                                    case "VariationTheme":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        // The last VariationTheme property wins; any non-empty
                                        // string marks the product for variation handling in the
                                        // second stage, even if the helper falls back to a default
                                        // theme.
                                        sellerVarTempValue = proValue;
                                        // Unknown theme strings map to ColorSize for this
                                        // category, as traced in
                                        // GetBedAndBathVariationDataVariationTheme below.
                                        bedAndBathVariationData.VariationTheme = GetBedAndBathVariationDataVariationTheme(proValue);
                                        break;
                                }
                            }
                            else if (keys == "FurnitureAndDecor")
                            {
                                // Same handling as BedAndBath, except that there is no Scent case
                                // here.
                                switch (pd.Propertykeys)
                                {
                                    case "Material":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        furnitureAndDecor.Material = proValue;
                                        break;
                                    case "Wattage":
                                        if (DataConvert.ToDecimal(proValue) > 0)
                                        {
                                            datahashValue = true;
                                            productTypeValue = true;
                                            furnitureAndDecor.Wattage = DataConvert.ToDecimal(proValue);
                                        }
                                        break;
                                    case "IsStainResistant":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        furnitureAndDecor.IsStainResistant = DataConvert.ToBoolean(proValue);
                                        furnitureAndDecor.IsStainResistantSpecified = true;
                                        break;
                                    case "NumberOfItems":
                                        if (DataConvert.ToInt(proValue) > 0)
                                        {
                                            datahashValue = true;
                                            productTypeValue = true;
                                            furnitureAndDecor.NumberOfSets = proValue;
                                        }
                                        break;
                                    case "ThreadCount":
                                        if (DataConvert.ToInt(proValue) > 0)
                                        {
                                            datahashValue = true;
                                            productTypeValue = true;
                                            furnitureAndDecor.ThreadCount = proValue;
                                        }
                                        break;
                                    case "VariationTheme":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        sellerVarTempValue = proValue;
                                        furnitureAndDecorVariationData.VariationTheme = GetFurnitureAndDecorVariationDataVariationTheme(proValue);
                                        break;
                                }
                            }
                            else if (keys == "Kitchen")
                            {
                                // Kitchen has no IsStainResistant case, so that property is
                                // ignored for this category.
                                switch (pd.Propertykeys)
                                {
                                    case "Material":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        Kitchen.Material = proValue;
                                        break;
                                    case "Wattage":
                                        if (DataConvert.ToDecimal(proValue) > 0)
                                        {
                                            datahashValue = true;
                                            productTypeValue = true;
                                            Kitchen.Wattage = DataConvert.ToDecimal(proValue);
                                        }
                                        break;
                                    case "NumberOfItems":
                                        if (DataConvert.ToInt(proValue) > 0)
                                        {
                                            datahashValue = true;
                                            productTypeValue = true;
                                            Kitchen.NumberOfSets = proValue;
                                        }
                                        break;
                                    case "ThreadCount":
                                        if (DataConvert.ToInt(proValue) > 0)
                                        {
                                            datahashValue = true;
                                            productTypeValue = true;
                                            Kitchen.ThreadCount = proValue;
                                        }
                                        break;
                                    case "VariationTheme":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        sellerVarTempValue = proValue;
                                        KitchenVariationData.VariationTheme = GetKitchenVariationDataVariationTheme(proValue);
                                        break;
                                }
                            }
                            else if (keys == "OutdoorLiving")
                            {
                                // OutdoorLiving accepts only Material, Wattage, IsStainResistant
                                // and VariationTheme; NumberOfItems and ThreadCount are ignored
                                // here.
                                switch (pd.Propertykeys)
                                {
                                    case "Material":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        OutdoorLiving.Material = proValue;
                                        break;
                                    case "Wattage":
                                        if (DataConvert.ToDecimal(proValue) > 0)
                                        {
                                            datahashValue = true;
                                            productTypeValue = true;
                                            OutdoorLiving.Wattage = DataConvert.ToDecimal(proValue);
                                        }
                                        break;
                                    case "IsStainResistant":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        OutdoorLiving.IsStainResistant = DataConvert.ToBoolean(proValue);
                                        OutdoorLiving.IsStainResistantSpecified = true;
                                        break;
                                    case "VariationTheme":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        sellerVarTempValue = proValue;
                                        OutdoorLivingVariationData.VariationTheme = GetOutdoorLivingVariationDataVariationTheme(proValue);
                                        break;
                                }
                            }
                            else if (keys == "SeedsAndPlants")
                            {
                                switch (pd.Propertykeys)
                                {
                                    case "SunlightExposure":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        // The raw text is mapped to an enum with a fullsun
                                        // fallback, and the Specified flag makes the enum be
                                        // emitted.
                                        SeedsAndPlants.SunlightExposure = GetSeedsAndPlantsSunlightExposure(proValue);
                                        SeedsAndPlants.SunlightExposureSpecified = true;
                                        break;
                                    case "MoistureNeeds":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        SeedsAndPlants.MoistureNeeds = GetSeedsAndPlantsMoistureNeeds(proValue);
                                        SeedsAndPlants.MoistureNeedsSpecified = true;
                                        break;
                                    case "Spread":
                                        // Spread only records the number; it is attached to the
                                        // category object by the check after this switch, and only
                                        // if it is positive.
                                        LengthDimensions.Value = DataConvert.ToDecimal(proValue);
                                        break;
                                    case "SpreadUnitOfMeasure":
                                        // The unit is case-insensitive, so "in" and "IN" both give
                                        // IN; an unknown unit becomes CM.
                                        LengthDimensions.unitOfMeasure = GetLengthUnitOfMeasure(proValue);
                                        break;
                                    case "SunsetClimateZone":
                                        // Only zones that parse to 1 through 23 are kept; for
                                        // example "24" and "0" are skipped, while "7" is added.
                                        if (DataConvert.ToInt(proValue) > 0 && DataConvert.ToInt(proValue) < 24)
                                        {
                                            sunsetClimateZones.Add(proValue);
                                        }
                                        break;
                                    case "VariationTheme":
                                        datahashValue = true;
                                        productTypeValue = true;
                                        sellerVarTempValue = proValue;
                                        SeedsAndPlantsVariationData.VariationTheme = GetSeedsAndPlantsVariationDataVariationTheme(proValue);
                                        break;
                                }
                                // This check runs after every property of this category, not only
                                // after Spread. For example, Spread "30" sets Spread to the shared
                                // object at once, and a later SpreadUnitOfMeasure "ft" still
                                // changes that same object.
                                if (LengthDimensions.Value > 0)
                                {
                                    datahashValue = true;
                                    productTypeValue = true;
                                    SeedsAndPlants.Spread = LengthDimensions;
                                }

                                // The array is rebuilt from the list after each property once a
                                // zone exists, so the final array holds all accepted zones in
                                // input order, duplicates included.
                                if (sunsetClimateZones != null && sunsetClimateZones.Count > 0)
                                {
                                    datahashValue = true;
                                    productTypeValue = true;
                                    // A fresh array is copied each time, so later additions to the
                                    // list change the output only through the next rebuild.
                                    string[] tempValues = new string[sunsetClimateZones.Count];
                                    sunsetClimateZones.CopyTo(tempValues);
                                    SeedsAndPlants.SunsetClimateZone = tempValues;
                                }
                            }
                        }
                    }


                }

                //国家
                if (!String.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                {
                    // The country is trimmed; it is applied even when keys is empty or unknown,
                    // and it marks the result as non-null.
                    datahashValue = true;
                    data.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                }

                //捆绑
                if (!string.IsNullOrEmpty(spProductDTO.ItemPackageQuantity) && DataConvert.ToInt(spProductDTO.ItemPackageQuantity) > 0)
                {
                    datahashValue = true;
                    data.ItemPackageQuantity = spProductDTO.ItemPackageQuantity.Trim();
                    data.NumberOfItemsInPackage = spProductDTO.ItemPackageQuantity.Trim();
                }

                // Default Parentage; the second stage may change it to variationparent or set it
                // back to baseproduct.
                data.Parentage = HomeParentage.baseproduct; //是否为Parentage
            }

            // The second stage needs a category key; it runs even when the property list was
            // empty, in which case no theme was seen and only the Sellproinfos branch can act.
            if (spProductDTO != null && !string.IsNullOrEmpty(keys))
            {
                switch (keys)
                {
                    #region 家

                    case "BedAndBath":
                        #region BedAndBathVariationData
                        // A theme from the loop attaches the variation data and marks the product
                        // as a variation parent.
                        if (!string.IsNullOrEmpty(sellerVarTempValue))
                        {
                            bedAndBathVariationData.VariationThemeSpecified = true;
                            bedAndbath.VariationData = bedAndBathVariationData;
                            data.Parentage = HomeParentage.variationparent;
                        }

                        // When Sellproinfos parses to a dictionary, that dictionary and the same
                        // variation object go to SetValues, and Parentage is set back to
                        // baseproduct. A product with both a theme and Sellproinfos therefore ends
                        // as baseproduct.
                        if (!string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper propertySetValueHelper = new PropertySetValueHelper();
                            Dictionary<string, string> sellerVarHash = null;
                            string sellerParentOnlyKeyValue = spProductDTO.Sellproinfos;
                            // GetSellProertyList is not declared in this class; a null result
                            // leaves the variation object and Parentage as the theme step left
                            // them.
                            sellerVarHash = GetSellProertyList(sellerParentOnlyKeyValue);

                            if (sellerVarHash != null)
                            {
                                // This branch sets neither datahashValue nor productTypeValue, so
                                // the attached variation data is returned only if some category
                                // property already set productTypeValue.
                                propertySetValueHelper.SetValues(bedAndBathVariationData, sellerVarHash);
                                bedAndBathVariationData.VariationThemeSpecified = true;
                                bedAndbath.VariationData = bedAndBathVariationData;
                                data.Parentage = HomeParentage.baseproduct;
                            }
                        }
                        #endregion
                        break;
                    // Same two steps as BedAndBath, applied to the FurnitureAndDecor objects.
                    case "FurnitureAndDecor":
                        #region FurnitureAndDecorVariationData
                        if (!string.IsNullOrEmpty(sellerVarTempValue))
                        {
                            furnitureAndDecorVariationData.VariationThemeSpecified = true;
                            furnitureAndDecor.VariationData = furnitureAndDecorVariationData;
                            data.Parentage = HomeParentage.variationparent;
                        }

                        if (!string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper propertySetValueHelper = new PropertySetValueHelper();
                            Dictionary<string, string> sellerVarHash = null;
                            string sellerParentOnlyKeyValue = spProductDTO.Sellproinfos;
                            sellerVarHash = GetSellProertyList(sellerParentOnlyKeyValue);

                            if (sellerVarHash != null)
                            {
                                propertySetValueHelper.SetValues(furnitureAndDecorVariationData, sellerVarHash);
                                furnitureAndDecorVariationData.VariationThemeSpecified = true;
                                furnitureAndDecor.VariationData = furnitureAndDecorVariationData;
                                data.Parentage = HomeParentage.baseproduct;
                            }
                        }
                        #endregion
                        break;
                    // Same two steps, applied to the Kitchen objects.
                    case "Kitchen":
                        #region KitchenVariationData
                        if (!string.IsNullOrEmpty(sellerVarTempValue))
                        {
                            KitchenVariationData.VariationThemeSpecified = true;
                            Kitchen.VariationData = KitchenVariationData;
                            data.Parentage = HomeParentage.variationparent;
                        }

                        if (!string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper propertySetValueHelper = new PropertySetValueHelper();
                            Dictionary<string, string> sellerVarHash = null;
                            string sellerParentOnlyKeyValue = spProductDTO.Sellproinfos;
                            sellerVarHash = GetSellProertyList(sellerParentOnlyKeyValue);

                            if (sellerVarHash != null)
                            {
                                propertySetValueHelper.SetValues(KitchenVariationData, sellerVarHash);
                                KitchenVariationData.VariationThemeSpecified = true;
                                Kitchen.VariationData = KitchenVariationData;
                                data.Parentage = HomeParentage.baseproduct;
                            }
                        }
                        #endregion
                        break;
                    // Same two steps, applied to the OutdoorLiving objects.
                    case "OutdoorLiving":
                        #region OutdoorLivingVariationData
                        if (!string.IsNullOrEmpty(sellerVarTempValue))
                        {
                            OutdoorLivingVariationData.VariationThemeSpecified = true;
                            OutdoorLiving.VariationData = OutdoorLivingVariationData;
                            data.Parentage = HomeParentage.variationparent;
                        }

                        if (!string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper propertySetValueHelper = new PropertySetValueHelper();
                            Dictionary<string, string> sellerVarHash = null;
                            string sellerParentOnlyKeyValue = spProductDTO.Sellproinfos;
                            sellerVarHash = GetSellProertyList(sellerParentOnlyKeyValue);

                            if (sellerVarHash != null)
                            {
                                propertySetValueHelper.SetValues(OutdoorLivingVariationData, sellerVarHash);
                                OutdoorLivingVariationData.VariationThemeSpecified = true;
                                OutdoorLiving.VariationData = OutdoorLivingVariationData;
                                data.Parentage = HomeParentage.baseproduct;
                            }
                        }
                        #endregion
                        break;
                    // Same two steps, applied to the SeedsAndPlants objects.
                    case "SeedsAndPlants":
                        #region SeedsAndPlantsVariationData
                        if (!string.IsNullOrEmpty(sellerVarTempValue))
                        {
                            SeedsAndPlantsVariationData.VariationThemeSpecified = true;
                            SeedsAndPlants.VariationData = SeedsAndPlantsVariationData;
                            data.Parentage = HomeParentage.variationparent;
                        }

                        if (!string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                        {
                            PropertySetValueHelper propertySetValueHelper = new PropertySetValueHelper();
                            Dictionary<string, string> sellerVarHash = null;
                            string sellerParentOnlyKeyValue = spProductDTO.Sellproinfos;
                            sellerVarHash = GetSellProertyList(sellerParentOnlyKeyValue);

                            if (sellerVarHash != null)
                            {
                                propertySetValueHelper.SetValues(SeedsAndPlantsVariationData, sellerVarHash);
                                SeedsAndPlantsVariationData.VariationThemeSpecified = true;
                                SeedsAndPlants.VariationData = SeedsAndPlantsVariationData;
                                data.Parentage = HomeParentage.baseproduct;
                            }
                        }
                        #endregion
                        break;
                    #endregion

                }
                // Puts the matching category object into the product type wrapper; an unknown keys
                // value leaves Item unset.
                switch (keys)
                {
                    #region 家
                    case "BedAndBath": productData.Item = bedAndbath; break;
                    case "FurnitureAndDecor": productData.Item = furnitureAndDecor; break;
                    case "Kitchen": productData.Item = Kitchen; break;
                    case "OutdoorLiving": productData.Item = OutdoorLiving; break;
                    case "SeedsAndPlants": productData.Item = SeedsAndPlants; break;
                    #endregion
                }
                // The wrapper is attached only when a category field was set, so a Home with only
                // shared fields carries no ProductType.
                if (productTypeValue)
                {
                    data.ProductType = productData;
                }
            }
            // Parentage alone does not set datahashValue, so a DTO whose properties were all
            // skipped still returns null.
            if (datahashValue)
                return data;

            return null;

        }

        /// <summary>
        /// Maps the theme text exactly and case-sensitively; any other text, such as "color" or
        /// "ColorSize", falls back to Color.
        /// </summary>
        private AmazonSDK.Request.SeedsAndPlantsVariationDataVariationTheme GetSeedsAndPlantsVariationDataVariationTheme(string values)
        {
            switch (values)
            {
                case "Color": return AmazonSDK.Request.SeedsAndPlantsVariationDataVariationTheme.Color;
                case "Size": return AmazonSDK.Request.SeedsAndPlantsVariationDataVariationTheme.Size;
                case "SizeColor": return AmazonSDK.Request.SeedsAndPlantsVariationDataVariationTheme.SizeColor;
                default: return AmazonSDK.Request.SeedsAndPlantsVariationDataVariationTheme.Color;
            }
        }

        /// <summary>
        /// Like the SeedsAndPlants mapping: this category accepts "SizeColor" but not "ColorSize",
        /// which falls back to Color.
        /// </summary>
        private AmazonSDK.Request.OutdoorLivingVariationDataVariationTheme GetOutdoorLivingVariationDataVariationTheme(string values)
        {
            switch (values)
            {
                case "Color": return AmazonSDK.Request.OutdoorLivingVariationDataVariationTheme.Color;
                case "Size": return AmazonSDK.Request.OutdoorLivingVariationDataVariationTheme.Size;
                case "SizeColor": return AmazonSDK.Request.OutdoorLivingVariationDataVariationTheme.SizeColor;
                default: return AmazonSDK.Request.OutdoorLivingVariationDataVariationTheme.Color;
            }
        }

        /// <summary>
        /// Kitchen accepts "ColorSize" rather than "SizeColor"; "SizeColor" therefore falls back to
        /// Color.
        /// </summary>
        private AmazonSDK.Request.KitchenVariationDataVariationTheme GetKitchenVariationDataVariationTheme(string values)
        {
            switch (values)
            {
                case "Color": return AmazonSDK.Request.KitchenVariationDataVariationTheme.Color;
                case "Size": return AmazonSDK.Request.KitchenVariationDataVariationTheme.Size;
                case "ColorSize": return AmazonSDK.Request.KitchenVariationDataVariationTheme.ColorSize;
                default: return AmazonSDK.Request.KitchenVariationDataVariationTheme.Color;
            }
        }

        /// <summary>
        /// Adds the Scent and SizeScent themes; unmatched text falls back to Color.
        /// </summary>
        private AmazonSDK.Request.FurnitureAndDecorVariationDataVariationTheme GetFurnitureAndDecorVariationDataVariationTheme(string values)
        {
            switch (values)
            {
                case "Color": return AmazonSDK.Request.FurnitureAndDecorVariationDataVariationTheme.Color;
                case "Size": return AmazonSDK.Request.FurnitureAndDecorVariationDataVariationTheme.Size;
                case "ColorSize": return AmazonSDK.Request.FurnitureAndDecorVariationDataVariationTheme.ColorSize;
                case "SizeScent": return AmazonSDK.Request.FurnitureAndDecorVariationDataVariationTheme.SizeScent;
                case "Scent": return AmazonSDK.Request.FurnitureAndDecorVariationDataVariationTheme.Scent;
                default: return AmazonSDK.Request.FurnitureAndDecorVariationDataVariationTheme.Color;
            }
        }
        /// <summary>
        /// This is the only theme mapping whose fallback is ColorSize rather than Color, and it
        /// accepts both "ColorSize" and "SizeColor".
        /// </summary>
        private AmazonSDK.Request.BedAndBathVariationDataVariationTheme GetBedAndBathVariationDataVariationTheme(string values)
        {
            switch (values)
            {
                case "Color": return AmazonSDK.Request.BedAndBathVariationDataVariationTheme.Color;
                case "Scent": return AmazonSDK.Request.BedAndBathVariationDataVariationTheme.Scent;
                case "Size": return AmazonSDK.Request.BedAndBathVariationDataVariationTheme.Size;
                case "ColorSize": return AmazonSDK.Request.BedAndBathVariationDataVariationTheme.ColorSize;
                case "SizeColor": return AmazonSDK.Request.BedAndBathVariationDataVariationTheme.SizeColor;
                case "SizeScent": return AmazonSDK.Request.BedAndBathVariationDataVariationTheme.SizeScent;
                default: return AmazonSDK.Request.BedAndBathVariationDataVariationTheme.ColorSize;
            }
        }

        /// <summary>
        /// The input is upper-cased first, so "mm" and "Mm" both give MM. The only caller passes a
        /// non-empty string, so ToUpper always has a value to work on. Any other unit, such as
        /// "km", becomes CM.
        /// </summary>
        private AmazonSDK.Request.LengthUnitOfMeasure GetLengthUnitOfMeasure(string values)
        {
            switch (values.ToUpper())
            {
                case "CM": return AmazonSDK.Request.LengthUnitOfMeasure.CM;
                case "FT": return AmazonSDK.Request.LengthUnitOfMeasure.FT;
                case "IN": return AmazonSDK.Request.LengthUnitOfMeasure.IN;
                case "M": return AmazonSDK.Request.LengthUnitOfMeasure.M;
                case "MM": return AmazonSDK.Request.LengthUnitOfMeasure.MM;
                default: return AmazonSDK.Request.LengthUnitOfMeasure.CM;
            }
        }

        /// <summary>
        /// Input uses hyphenated forms such as "moderate-watering", while the enum members have no
        /// hyphens; unmatched text falls back to constantwatering.
        /// </summary>
        private AmazonSDK.Request.SeedsAndPlantsMoistureNeeds GetSeedsAndPlantsMoistureNeeds(string values)
        {
            switch (values)
            {
                case "constant-watering": return AmazonSDK.Request.SeedsAndPlantsMoistureNeeds.constantwatering;
                case "littletono-watering": return AmazonSDK.Request.SeedsAndPlantsMoistureNeeds.littletonowatering;
                case "moderate-watering": return AmazonSDK.Request.SeedsAndPlantsMoistureNeeds.moderatewatering;
                case "regular-watering": return AmazonSDK.Request.SeedsAndPlantsMoistureNeeds.regularwatering;
                default: return AmazonSDK.Request.SeedsAndPlantsMoistureNeeds.constantwatering;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "Full-Sun" falls back to fullsun like any other
        /// unknown text.
        /// </summary>
        private AmazonSDK.Request.SeedsAndPlantsSunlightExposure GetSeedsAndPlantsSunlightExposure(string values)
        {
            switch (values)
            {
                case "full-sun": return AmazonSDK.Request.SeedsAndPlantsSunlightExposure.fullsun;
                case "partial-shade": return AmazonSDK.Request.SeedsAndPlantsSunlightExposure.partialshade;
                case "partial-sun": return AmazonSDK.Request.SeedsAndPlantsSunlightExposure.partialsun;
                case "shade": return AmazonSDK.Request.SeedsAndPlantsSunlightExposure.shade;
                default: return AmazonSDK.Request.SeedsAndPlantsSunlightExposure.fullsun;
            }
        }
    }
}
