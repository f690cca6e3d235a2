/*
 * Turns a product DTO's flat list of key/value properties into a Health feed object, filling
 * either a HealthMisc or a PersonalCareAppliances item depending on the keys argument. TransData
 * works in two passes. The loop sorts each usable property into scalar fields, temporary lists and
 * dimension objects. A second block then copies non-empty lists into arrays, attaches dimensions
 * only when their value is positive, and decides whether variation data goes in as parent or
 * child. The private helpers map text to the feed's enums, each falling back to a fixed default
 * for unrecognised text.
 */
using System;
using System.Collections.Generic;
using AmazonSDK.DTO;
using AmazonSDK.Request;

namespace AmazonSDK.Biz
{
    public class HealthTrans : BaseTrans
    {
        /// <summary>
        /// keys selects the target item. Any value other than "HealthMisc" or
        /// "PersonalCareAppliances" still returns a Health, but its product type's Item is never
        /// set. The declared return type is object, and every path returns a Health.
        /// </summary>
        public override object TransData(string keys, SpProductDTO spProductDTO)
        {
            Health health = new Health();
            HealthProductType product = new HealthProductType();
            HealthMisc healthMisc = new HealthMisc();
            HealthMiscVariationData variationData = new HealthMiscVariationData();

            PersonalCareAppliances personalCare = new PersonalCareAppliances();
            PersonalCareAppliancesVariationData personalCareVart = new PersonalCareAppliancesVariationData();

            // These lists collect repeatable properties, and each matching row adds one entry. For
            // example, two SkinType rows "Dry" and "Oily" end up as the array ["Dry", "Oily"], in
            // input order.
            List<string> ingredientsList = new List<string>();
            List<string> materialTypeList = new List<string>();

            // Value and unit arrive as separate rows, so both are gathered into these objects
            // first. The order of the two rows in the input therefore does not matter.
            DateIntegerDimension dateDimension = new DateIntegerDimension();
            LengthDimension lengthDimens = new LengthDimension();
            LengthDimension baseCurveRadius = new LengthDimension();

            List<string> itemSpecialty = new List<string>();
            List<string> skinTypeList = new List<string>();
            List<string> skinToneList = new List<string>();
            List<string> hairTypeList = new List<string>();

            List<string> finishTypeList = new List<string>();
            // Set only by a VariationTheme row. A non-empty theme later marks the variation data
            // as a parent.
            string theme = null;

            // A null product or an empty property list skips straight to building an almost empty
            // Health.
            if (spProductDTO != null
                   && spProductDTO.SpPropertyDTOList != null
                   && spProductDTO.SpPropertyDTOList.Count > 0)
            {
                foreach (SpPropertyDTO spPropertyDTO in spProductDTO.SpPropertyDTOList)
                {
                    string texts = spPropertyDTO.Value;
                    // Rows with an empty value or an empty key are skipped. An empty keys skips
                    // every row, so only the country of origin can be set.
                    if (!string.IsNullOrEmpty(texts)
                        && !string.IsNullOrEmpty(spPropertyDTO.Propertykeys)
                        && !string.IsNullOrEmpty(keys))
                    {
                        // Both branches share the same temporary lists and dimensions. Only the
                        // branch matching keys fills them, and only that branch's second-pass
                        // block reads them.
                        if (keys == "HealthMisc")
                        {
                            // Property keys are matched exactly and case-sensitively, and unknown
                            // keys are ignored. A repeated scalar key such as Pattern keeps the
                            // last row's value.
                            switch (spPropertyDTO.Propertykeys)
                            {
                                case "IsAdultProduct":
                                    healthMisc.IsAdultProduct = texts.ToBoolean();
                                    // The Specified flag follows the XmlSerializer convention for
                                    // value-type members. Without it, IsAdultProduct would be left
                                    // out of the serialized feed even when set.
                                    healthMisc.IsAdultProductSpecified = true;
                                    break;
                                case "Ingredients":
                                    ingredientsList.Add(texts);
                                    break;
                                case "MaterialType":
                                    materialTypeList.Add(texts);
                                    break;
                                case "Indications":
                                    healthMisc.Indications = texts;
                                    break;
                                case "LensType":
                                    healthMisc.LensType = texts;
                                    break;
                                case "LifeExpectancy":
                                    // The value is stored as text, and only when ToInt() reports
                                    // it as above zero, so "0" is dropped.
                                    if (texts.ToInt() > 0)
                                        dateDimension.Value = texts;
                                    break;
                                case "LifeExpectancyUnitOfMeasure":
                                    // A unit row has no effect unless a LifeExpectancy value above
                                    // zero was also stored, because the dimension is attached only
                                    // in that case.
                                    dateDimension.unitOfMeasure = GetDateUnitOfMeasure(texts);
                                    break;
                                case "ItemDiameter":
                                    // ItemDiameter is attached in the second pass only when this
                                    // value is above zero, so a unit row alone is dropped.
                                    lengthDimens.Value = texts.ToDecimal();
                                    break;
                                case "ItemDiameterUnitOfMeasure":
                                    lengthDimens.unitOfMeasure = GetLengthUnitOfMeasure(texts);
                                    break;
                                case "BaseCurveRadius":
                                    baseCurveRadius.Value = texts.ToDecimal();
                                    break;
                                case "BaseCurveRadiusUnitOfMeasure":
                                    baseCurveRadius.unitOfMeasure = GetLengthUnitOfMeasure(texts);
                                    break;
                                case "Directions":
                                    healthMisc.Directions = texts;
                                    break;
                                case "Pattern":
                                    healthMisc.Pattern = texts;
                                    break;
                                case "ItemSpecialty":
                                    itemSpecialty.Add(texts);
                                    break;
                                case "SkinType":
                                    skinTypeList.Add(texts);
                                    break;
                                case "SkinTone":
                                    skinToneList.Add(texts);
                                    break;
                                case "HairType":
                                    hairTypeList.Add(texts);
                                    break;
                                case "ItemForm":
                                    healthMisc.ItemForm = texts;
                                    break;
                                case "Coverage":
                                    healthMisc.Coverage = texts;
                                    break;
                                case "OpticalPower":
                                    healthMisc.OpticalPower = texts;
                                    break;
                                case "FinishType":
                                    finishTypeList.Add(texts);
                                    break;
                                case "Count":
                                    if (texts.ToInt() > 0)
                                        variationData.Count = texts;
                                    break;
                                case "NumberOfItems":
                                    if (texts.ToInt() > 0)
                                        variationData.NumberOfItems = texts;
                                    break;
                                case "Flavor":
                                    variationData.Flavor = texts;
                                    break;
                                case "VariationTheme":
                                    theme = texts;
                                    // Unrecognised theme text maps to Color, so an unknown theme
                                    // still produces a Color-themed variation.
                                    variationData.VariationTheme = GetHealthMiscVariationDataVariationTheme(texts);
                                    variationData.VariationThemeSpecified = true;
                                    break;
                            }
                        }
                        else if (keys == "PersonalCareAppliances")
                        {
                            // This branch handles fewer keys than the HealthMisc one. Rows such as
                            // Ingredients, LensType, LifeExpectancy, OpticalPower and Flavor have
                            // no case here and have no effect.
                            switch (spPropertyDTO.Propertykeys)
                            {
                                case "IsAdultProduct":
                                    personalCare.IsAdultProduct = texts.ToBoolean();
                                    personalCare.IsAdultProductSpecified = true;
                                    break;
                                case "MaterialType":
                                    materialTypeList.Add(texts);
                                    break;
                                case "Indications":
                                    personalCare.Indications = texts;
                                    break;
                                case "ItemDiameter":
                                    lengthDimens.Value = texts.ToDecimal();
                                    break;
                                case "ItemDiameterUnitOfMeasure":
                                    lengthDimens.unitOfMeasure = GetLengthUnitOfMeasure(texts);
                                    break;
                                case "BaseCurveRadius":
                                    baseCurveRadius.Value = texts.ToDecimal();
                                    break;
                                case "BaseCurveRadiusUnitOfMeasure":
                                    baseCurveRadius.unitOfMeasure = GetLengthUnitOfMeasure(texts);
                                    break;
                                case "Directions":
                                    personalCare.Directions = texts;
                                    break;
                                case "Pattern":
                                    personalCare.Pattern = texts;
                                    break;
                                case "ItemSpecialty":
                                    itemSpecialty.Add(texts);
                                    break;
                                case "SkinType":
                                    skinTypeList.Add(texts);
                                    break;
                                case "SkinTone":
                                    skinToneList.Add(texts);
                                    break;
                                case "HairType":
                                    hairTypeList.Add(texts);
                                    break;
                                case "ItemForm":
                                    personalCare.ItemForm = texts;
                                    break;
                                case "Coverage":
                                    personalCare.Coverage = texts;
                                    break;
                                case "FinishType":
                                    finishTypeList.Add(texts);
                                    break;
                                case "Count":
                                    if (texts.ToInt() > 0)
                                        personalCareVart.Count = texts;
                                    break;
                                case "NumberOfItems":
                                    if (texts.ToInt() > 0)
                                        personalCareVart.NumberOfItems = texts;
                                    break;
                                case "VariationTheme":
                                    theme = texts;
                                    // The PersonalCareAppliances helper knows fewer themes, so for
                                    // example "Flavor" or "Scent" become Color here.
                                    personalCareVart.VariationTheme = GetPersonalCareAppliancesVariationDataVariationTheme(texts);
                                    personalCareVart.VariationThemeSpecified = true;
                                    break;
                            }
                        }
                    }
                }
                // This is reached only when the property list is non-empty, so a product with no
                // properties gets no country of origin even if the DTO has one.
                if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                    health.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
            }
            // The second pass also runs when spProductDTO is null, which is why the blocks below
            // check spProductDTO for null before reading it.
            if (!string.IsNullOrEmpty(keys))
            {
                if (keys == "HealthMisc")
                {
                    // Empty lists are left as null arrays, so the property is omitted rather than
                    // sent as an empty element.
                    if (ingredientsList.Count > 0)
                    {
                        string[] ingredients = new string[ingredientsList.Count];
                        ingredientsList.CopyTo(ingredients);
                        healthMisc.Ingredients = ingredients;
                    }
                    if (materialTypeList.Count > 0)
                    {
                        string[] materialType = new string[materialTypeList.Count];
                        materialTypeList.CopyTo(materialType);
                        healthMisc.MaterialType = materialType;
                    }
                    if (itemSpecialty.Count > 0)
                    {
                        string[] itemSpe = new string[itemSpecialty.Count];
                        itemSpecialty.CopyTo(itemSpe);
                        healthMisc.ItemSpecialty = itemSpe;
                    }
                    if (skinTypeList.Count > 0)
                    {
                        string[] skinType = new string[skinTypeList.Count];
                        skinTypeList.CopyTo(skinType);
                        healthMisc.SkinType = skinType;
                    }
                    if (skinToneList.Count > 0)
                    {
                        string[] skinTone = new string[skinToneList.Count];
                        skinToneList.CopyTo(skinTone);
                        healthMisc.SkinTone = skinTone;
                    }
                    if (hairTypeList.Count > 0)
                    {
                        string[] hairType = new string[hairTypeList.Count];
                        hairTypeList.CopyTo(hairType);
                        healthMisc.HairType = hairType;
                    }
                    if (finishTypeList.Count > 0)
                    {
                        string[] finishType = new string[finishTypeList.Count];
                        finishTypeList.CopyTo(finishType);
                        healthMisc.FinishType = finishType;
                    }
                    // LifeExpectancy is attached only when its stored text converts to a number
                    // above zero.
                    if (dateDimension.Value.ToInt() > 0)
                        healthMisc.LifeExpectancy = dateDimension;
                    if (lengthDimens.Value > 0)
                        healthMisc.ItemDiameter = lengthDimens;
                    // Warnings comes from the DTO itself rather than from the property rows, and
                    // it is trimmed.
                    if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Warnings))
                        healthMisc.Warnings = spProductDTO.Warnings.Trim();
                    // A theme row makes this a parent, but sell properties parsed below overwrite
                    // Parentage with child. For example, a product with both a VariationTheme row
                    // and Sellproinfos is sent as a child carrying that theme.
                    if (!string.IsNullOrEmpty(theme))
                    {
                        variationData.Parentage = HealthMiscVariationDataParentage.parent;
                        variationData.VariationThemeSpecified = true;
                        healthMisc.VariationData = variationData;
                    }
                    if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                    {
                        PropertySetValueHelper setValueHelper = new PropertySetValueHelper();
                        Dictionary<string, string> sellDic = null;

                        string sellProperty = spProductDTO.Sellproinfos;                        
                        // GetSellProertyList parses the raw Sellproinfos string. A null result
                        // means no child data is attached, and any parent setting above stays in
                        // place.
                        sellDic = GetSellProertyList(sellProperty);
                        if (sellDic != null)
                        {
                            // SetValues is applied to the same variationData object that the
                            // property rows already filled, after those rows were read.
                            setValueHelper.SetValues(variationData, sellDic);
                            variationData.Parentage = HealthMiscVariationDataParentage.child;
                            // VariationThemeSpecified is forced true here as well. When no
                            // VariationTheme row was given, the serialized theme is the enum's
                            // default value.
                            variationData.VariationThemeSpecified = true;
                            healthMisc.VariationData = variationData;
                        }
                    }
                    // Item receives healthMisc even when no row matched, so an empty HealthMisc
                    // element is still produced.
                    product.Item = healthMisc;
                }
                else if (keys == "PersonalCareAppliances")
                {
                    // This is the same assembly as the HealthMisc branch, minus Ingredients and
                    // LifeExpectancy, which this item never receives.
                    if (materialTypeList.Count > 0)
                    {
                        string[] materialType = new string[materialTypeList.Count];
                        materialTypeList.CopyTo(materialType);
                        personalCare.MaterialType = materialType;
                    }
                    if (itemSpecialty.Count > 0)
                    {
                        string[] itemSpe = new string[itemSpecialty.Count];
                        itemSpecialty.CopyTo(itemSpe);
                        personalCare.ItemSpecialty = itemSpe;
                    }
                    if (skinTypeList.Count > 0)
                    {
                        string[] skinType = new string[skinTypeList.Count];
                        skinTypeList.CopyTo(skinType);
                        personalCare.SkinType = skinType;
                    }
                    if (skinToneList.Count > 0)
                    {
                        string[] skinTone = new string[skinToneList.Count];
                        skinToneList.CopyTo(skinTone);
                        personalCare.SkinTone = skinTone;
                    }
                    if (finishTypeList.Count > 0)
                    {
                        string[] finishType = new string[finishTypeList.Count];
                        finishTypeList.CopyTo(finishType);
                        personalCare.FinishType = finishType;
                    }
                    if (hairTypeList.Count > 0)
                    {
                        string[] hairType = new string[hairTypeList.Count];
                        hairTypeList.CopyTo(hairType);
                        personalCare.HairType = hairType;
                    }
                    if (lengthDimens.Value > 0)
                        personalCare.ItemDiameter = lengthDimens;
                    if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Warnings))
                        personalCare.Warnings = spProductDTO.Warnings.Trim();
                    // Same parent-then-child precedence as the HealthMisc branch: Sellproinfos
                    // that parse to a dictionary turn the variation into a child, with
                    // VariationThemeSpecified forced true.
                    if (!string.IsNullOrEmpty(theme))
                    {
                        personalCareVart.Parentage = PersonalCareAppliancesVariationDataParentage.parent;
                        personalCareVart.VariationThemeSpecified = true;
                        personalCare.VariationData = personalCareVart;
                    }
                    if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                    {
                        PropertySetValueHelper setValueHelper = new PropertySetValueHelper();
                        Dictionary<string, string> sellDic = null;

                        string sellProperty = spProductDTO.Sellproinfos;
                            sellDic = GetSellProertyList(sellProperty);
                        if (sellDic != null)
                        {
                            setValueHelper.SetValues(personalCareVart, sellDic);
                            personalCareVart.Parentage = PersonalCareAppliancesVariationDataParentage.child;
                            personalCareVart.VariationThemeSpecified = true;
                            personalCare.VariationData = personalCareVart;
                        }
                    }
                    // personalCare is assigned even when no row matched, giving an empty
                    // PersonalCareAppliances element.
                    product.Item = personalCare;
                }
            }
            // Assigned on every path, so the caller always gets a Health with a product type, even
            // for unknown keys or a null DTO.
            health.ProductType = product;
            return health;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so anything else, including "color" in lower case,
        /// falls back to Color.
        /// </summary>
        private PersonalCareAppliancesVariationDataVariationTheme GetPersonalCareAppliancesVariationDataVariationTheme(string values)
        {
            switch (values)
            {
                case "Color":
                    return PersonalCareAppliancesVariationDataVariationTheme.Color;
                case "Count":
                    return PersonalCareAppliancesVariationDataVariationTheme.Count;
                case "Size":
                    return PersonalCareAppliancesVariationDataVariationTheme.Size;
                case "SizeColor":
                    return PersonalCareAppliancesVariationDataVariationTheme.SizeColor;
                case "SizeUnitCount":
                    return PersonalCareAppliancesVariationDataVariationTheme.SizeUnitCount;
            }
            return PersonalCareAppliancesVariationDataVariationTheme.Color;
        }
        /// <summary>
        /// Same scheme with the larger HealthMisc theme set; unrecognised text returns Color.
        /// </summary>
        private HealthMiscVariationDataVariationTheme GetHealthMiscVariationDataVariationTheme(string values)
        {
            switch (values)
            {
                case "Color":
                    return HealthMiscVariationDataVariationTheme.Color;
                case "Count":
                    return HealthMiscVariationDataVariationTheme.Count;
                case "Flavor":
                    return HealthMiscVariationDataVariationTheme.Flavor;
                case "FlavorCount":
                    return HealthMiscVariationDataVariationTheme.FlavorCount;
                case "FlavorSize":
                    return HealthMiscVariationDataVariationTheme.FlavorSize;
                case "Scent":
                    return HealthMiscVariationDataVariationTheme.Scent;
                case "Size":
                    return HealthMiscVariationDataVariationTheme.Size;
                case "SizeColor":
                    return HealthMiscVariationDataVariationTheme.SizeColor;
                case "SizeScent":
                    return HealthMiscVariationDataVariationTheme.SizeScent;
                case "SizeUnitCount":
                    return HealthMiscVariationDataVariationTheme.SizeUnitCount;
            }
            return HealthMiscVariationDataVariationTheme.Color;
        }
        /// <summary>
        /// Matching is case-insensitive through ToUpper, so "mm" maps to MM, and unknown units such
        /// as "km" fall back to CM. Callers pass only non-empty text, so values is never null here.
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
            }
            return LengthUnitOfMeasure.CM;
        }
        /// <summary>
        /// Matching is case-insensitive through ToLower, so "Weeks" maps to weeks; anything
        /// unrecognised falls back to days.
        /// </summary>
        private DateUnitOfMeasure GetDateUnitOfMeasure(string values)
        {
            switch (values.ToLower())
            {
                case "days":
                    return DateUnitOfMeasure.days;
                case "months":
                    return DateUnitOfMeasure.months;
                case "weeks":
                    return DateUnitOfMeasure.weeks;
                case "years":
                    return DateUnitOfMeasure.years;
            }
            return DateUnitOfMeasure.days;
        }
    }
}
