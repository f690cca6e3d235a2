/*
 * Turns a product DTO's property list into a FoodAndBeverages object for the Food product type,
 * ready for XML serialization. TransData walks the properties once. It sets single-value fields on
 * a Food instance, collects repeatable ones into lists and notes any variation theme, then copies
 * the lists into arrays and decides whether the product is a variation parent or child. Two
 * private mappers turn strings into enum values and fall back to a default. A keys value other
 * than "Food" gives an object whose product type has no item.
 */
using System;
using System.Collections.Generic;
using AmazonSDK.Request;
using AmazonSDK.DTO;
using AmazonSDK.Response;
namespace AmazonSDK.Biz
{
    /// <summary>
    /// 食品饮料
    /// </summary>
    public class FoodAndBeveragesTrans : BaseTrans
    {
        /// <summary>
        /// keys must equal "Food" exactly, case included, for any property to be read. Repeated
        /// single-value keys keep the last value, while repeated list keys accumulate.
        /// </summary>
        public override object TransData(string keys, SpProductDTO spProductDTO)
        {
            var foodAndBevs = new FoodAndBeverages();
            var foodAndBeveragesProductType = new FoodAndBeveragesProductType();
            var food = new Food();

            var foodVariationData = new FoodVariationData();
            var itemSpecialtyList = new List<string>();
            var ItemCertificationList = new List<string>();
            var AwardsWonList = new List<string>();

            string VariationTheme = null;

            // A null DTO or an empty property list skips all parsing; with keys "Food" the result
            // then carries a Food item with nothing set.
            if (spProductDTO != null
                && spProductDTO.SpPropertyDTOList != null
                && spProductDTO.SpPropertyDTOList.Count > 0)
            {
                foreach (var spPropertyDTO in spProductDTO.SpPropertyDTOList)
                {
                    var Value = spPropertyDTO.Value;
                    if (!string.IsNullOrEmpty(Value)
                        && !string.IsNullOrEmpty(spPropertyDTO.Propertykeys)
                        && !string.IsNullOrEmpty(keys)
                        && keys == "Food")
                    {
                        switch (spPropertyDTO.Propertykeys)
                        {
                            case "NumberOfItems":
                                // Kept only when DataConvert.ToInt gives a number above zero; for
                                // example "12" is stored as the string "12", while "0" is dropped.
                                if (Renrafen.CommonUtil.DataConvert.ToInt(Value) > 0)
                                    food.NumberOfItems = Value;
                                break;
                            case "TargetGender":
                                foodAndBevs.TargetGender = GetFoodAndBeveragesTargetGender(Value);
                                // XmlSerializer writes TargetGender only when this flag is true,
                                // so setting the value alone would leave it out of the XML;
                                // IsPerishable and the variation theme follow the same pattern.
                                foodAndBevs.TargetGenderSpecified = true;
                                break;
                            case "Ingredients":
                                food.Ingredients = Value;
                                break;
                            case "Directions":
                                food.Directions = Value;
                                break;
                            case "CountryProducedIn":
                                food.CountryProducedIn = Value;
                                break;
                            case "RegionOfOrigin":
                                food.RegionOfOrigin = Value;
                                break;
                            case "StorageInstructions":
                                food.StorageInstructions = Value;
                                break;
                            case "ItemSpecialty":
                                // Repeatable attributes are gathered into lists here and turned
                                // into arrays after the loop; OrganicCertification values collect
                                // the same way.
                                itemSpecialtyList.Add(Value);
                                break;
                            case "OrganicCertification":
                                ItemCertificationList.Add(Value);
                                break;

                            case "Occasion":
                                food.Occasion = Value;
                                break;
                            case "ItemForm":
                                food.ItemForm = Value;
                                break;
                            case "CaffeineContent":
                                food.CaffeineContent = Value;
                                break;

                            case "AgeRangeDescription":
                                food.AgeRangeDescription = Value;
                                break;
                            case "ContainerType":
                                food.ContainerType = Value;
                                break;
                            case "IsPerishable":
                                food.IsPerishable = Renrafen.CommonUtil.DataConvert.ToBoolean(Value);
                                food.IsPerishableSpecified = true;
                                break;


                            case "AwardsWon":
                                AwardsWonList.Add(Value);
                                break;

                            case "RecommendedServingInstructions":
                                food.RecommendedServingInstructions = Value;
                                break;
                            case "Cuisine":
                                food.Cuisine = Value;
                                break;
                            case "UseByRecommendation":
                                food.UseByRecommendation = Value;
                                break;

                            case "VariationTheme":
                                // The raw string is kept so the parent test after the loop can
                                // tell whether a theme was given, because the enum mapper always
                                // returns some value.
                                VariationTheme = Value;
                                foodVariationData.VariationTheme = this.GetFoodVariationDataVariationTheme(Value);
                                foodVariationData.VariationThemeSpecified = true;
                                break;

                        }
                    }
                }
                // CountryOfOrigion, Warnings and ItemPackageQuantity come from DTO fields rather
                // than from the property list and are trimmed, except ItemPackageQuantity. They
                // are read for any keys value, but food is attached to the result only when keys
                // is "Food".
                if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                {
                    food.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                }

                if (!string.IsNullOrEmpty(spProductDTO.Warnings))
                {
                    food.Warnings = spProductDTO.Warnings.Trim();
                }
                if (!string.IsNullOrEmpty(spProductDTO.ItemPackageQuantity))
                {
                    // Uses the same positive-number rule as NumberOfItems: values such as "0" are
                    // not stored.
                    if (Renrafen.CommonUtil.DataConvert.ToInt(spProductDTO.ItemPackageQuantity) > 0)
                        food.ItemPackageQuantity = spProductDTO.ItemPackageQuantity;
                }
            }

            if (!string.IsNullOrEmpty(keys) && keys == "Food")
            {
                if (itemSpecialtyList.Count > 0)
                {
                    // Copied into an array of exactly the list's size; a list that stayed empty
                    // leaves its food field unset rather than holding an empty array.
                    var itemSpecialtyArry = new string[itemSpecialtyList.Count];
                    itemSpecialtyList.CopyTo(itemSpecialtyArry);
                    food.ItemSpecialty = itemSpecialtyArry;
                }

                if (ItemCertificationList.Count > 0)
                {
                    var ItemCertificationArry = new string[ItemCertificationList.Count];
                    ItemCertificationList.CopyTo(ItemCertificationArry);
                    food.OrganicCertification = ItemCertificationArry;
                }
                if(AwardsWonList.Count >0){
                    var AwardsWonArry = new string[AwardsWonList.Count];
                    AwardsWonList.CopyTo(AwardsWonArry);
                    food.AwardsWon = AwardsWonArry;
                }
                    

                // A theme given on this product makes it a parent; for example VariationTheme
                // "Flavor" with no Sellproinfos gives Parentage parent and theme Flavor.
                if (!string.IsNullOrEmpty(VariationTheme))
                {
                    foodVariationData.Parentage = FoodVariationDataParentage.parent;
                    foodVariationData.VariationThemeSpecified = true;
                    food.VariationData = foodVariationData;
                }
                if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                {
                    var propertyHelper = new PropertySetValueHelper();
                    Dictionary<string, string> pro = null;
                    var Sellproinfos = spProductDTO.Sellproinfos;
                    // GetSellProertyList turns Sellproinfos into a name-value map that
                    // PropertySetValueHelper copies onto the same foodVariationData. The product
                    // then becomes a child, which overrides parent when both a theme and
                    // Sellproinfos were present.
                    pro = GetSellProertyList(Sellproinfos);
                    if (pro != null)
                    {
                        propertyHelper.SetValues(foodVariationData, pro);

                        foodVariationData.Parentage = FoodVariationDataParentage.child;
                        foodVariationData.VariationThemeSpecified = true;
                        food.VariationData = foodVariationData;
                    }
                }

                foodAndBeveragesProductType.Item = food;
            }

            // ProductType is always set, so only its Item can be missing from the returned object.
            foodAndBevs.ProductType = foodAndBeveragesProductType;
            return foodAndBevs;
        }



        /// <summary>
        /// Matching is case-sensitive. "size-flavor" maps to FlavorSize, and any other string,
        /// including "flavor" in lower case, falls back to Size.
        /// </summary>
        private FoodVariationDataVariationTheme GetFoodVariationDataVariationTheme(string values)
        {
            switch (values)
            {
                case "Flavor":
                    return FoodVariationDataVariationTheme.Flavor;
                case "size-flavor":
                    return FoodVariationDataVariationTheme.FlavorSize;
                case "PatternName":
                    return FoodVariationDataVariationTheme.PatternName;
                case "Size":
                    return FoodVariationDataVariationTheme.Size;
                default: return FoodVariationDataVariationTheme.Size;
            }
        }

        /// <summary>
        /// Matching is case-sensitive, so unknown or differently cased values such as "Male" fall
        /// back to female.
        /// </summary>
        private FoodAndBeveragesTargetGender GetFoodAndBeveragesTargetGender(string values)
        {
            switch (values)
            {
                case "female":
                    return FoodAndBeveragesTargetGender.female;
                case "male":
                    return FoodAndBeveragesTargetGender.male;
                case "unisex":
                    return FoodAndBeveragesTargetGender.unisex;
                default: return FoodAndBeveragesTargetGender.female;
            }
        }

        
    }
}
