/*
 * Builds the Office payload for one of four office product types from a seller's product record.
 * The keys string picks the type: OfficeProducts, WritingInstruments, PaperProducts or
 * EducationalSupplies. TransData works in two passes. The first walks the property list and writes
 * plain values straight onto the chosen type's object, while gathering lengths, units and repeated
 * values into shared locals. The second attaches those locals only when they hold something,
 * applies the sell-property overrides and marks the product as a variation parent or child. The
 * private helpers map incoming strings to line sizes, variation-theme enums and length units, each
 * falling back to a fixed value for unknown input.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using AmazonSDK.DTO;
using AmazonSDK.Request;

namespace AmazonSDK.Biz
{
    /// <summary>
    /// Overrides TransData from BaseTrans. GetSellProertyList, which the sell-property step relies
    /// on, is not defined in this class and is reached through BaseTrans.
    /// </summary>
    public class OfficeTrans : BaseTrans
    {
        /// <summary>
        /// Returns the finished Office typed as object. keys must equal one of the four type names
        /// exactly, because every comparison is case-sensitive string equality. A null or empty
        /// keys, or any other name, skips all type-specific work and returns an Office whose
        /// ProductType has no Item. A null spProductDTO skips the property pass, the country and
        /// warnings, and the sell-property step. With a valid keys this still yields an empty
        /// product object of the chosen type.
        /// </summary>
        public override object TransData(string keys,SpProductDTO spProductDTO)
        {
            // Every builder for every type is created up front, whatever keys holds. Only the
            // objects for the chosen type are filled and attached; the rest are dropped when the
            // method returns.
            Office office = new Office();
            // The wrapper whose Item receives the single product object chosen by keys; it is
            // attached to the Office at the end.
            OfficeProductType officeProductType = new OfficeProductType();
            OfficeProducts officeProducts = new OfficeProducts();
            // Each product type has its own variation-data object, filled from a VariationTheme
            // property and later given a parent or child marking.
            OfficeProductsVariationData officeProductsVariationData = new OfficeProductsVariationData();
            WritingInstruments writingInstruments = new WritingInstruments();
            WritingInstrumentsVariationData writingInstrumentsVariationData = new WritingInstrumentsVariationData();
            PaperProducts paperProducts = new PaperProducts();
            PaperProductsVariationData paperProductsVariationData = new PaperProductsVariationData();
            EducationalSupplies educationalSupplies = new EducationalSupplies();
            EducationalSuppliesVariationData educationalSuppliesVariationData = new EducationalSuppliesVariationData();
            // Lengths arrive as two separate properties, a number and a unit, in either order.
            // They are assembled in these LengthDimension locals during the first pass. They are
            // attached only in the second pass, once it is known whether the number is positive.
            LengthDimension maximumExpandableSize = new LengthDimension();
            // Repeatable attributes are gathered in lists because the same property key can appear
            // many times. Every occurrence is appended in input order, and the lists are later
            // copied into the string arrays the product types expect.
            List<string> InkColor = new List<string>();
            List<string> MaterialType = new List<string>();
            List<string> TipDescription = new List<string>();
            // LineSize is shared by the property pass and the sell-property step. A LineSize sell
            // property can therefore replace a size that came from the properties.
            LengthDimension LineSize = new LengthDimension();
            LengthDimension CoreDiameter = new LengthDimension();
            LengthDimension FastenerCapacity = new LengthDimension();
            LengthDimension Diameter = new LengthDimension();
            // One colour specification per product type. Only the one matching keys is ever
            // filled, and only from a Color sell property, never from the property list.
            OfficeProductsColorSpecification officeProductsColorSpecification = new OfficeProductsColorSpecification();
            WritingInstrumentsColorSpecification writingInstrumentsColorSpecification = new WritingInstrumentsColorSpecification();
            PaperProductsColorSpecification paperProductsColorSpecification = new PaperProductsColorSpecification();
            EducationalSuppliesColorSpecification educationalSuppliesColorSpecification = new EducationalSuppliesColorSpecification();
            // Raw theme text from the last VariationTheme property seen. The second pass only
            // tests it for being non-empty, to decide whether the product is marked as a variation
            // parent.
            string VariationTheme = null;
            #region productData
            // Country of origin and warnings are read inside this guard as well, so a null record
            // leaves them unset along with everything else.
            if (spProductDTO != null)
            {
                // A null or empty property list leaves every builder untouched; country of origin
                // and warnings below are still read.
                if (spProductDTO.SpPropertyDTOList != null && spProductDTO.SpPropertyDTOList.Count > 0)
                {
                    foreach (SpPropertyDTO dto in spProductDTO.SpPropertyDTOList)
                    {
                        string values = dto.Value;
                        // Entries with an empty value or key are skipped, so an empty entry can
                        // never clear a field set by an earlier entry. keys is rechecked on every
                        // entry even though it does not change inside the loop.
                        if (!string.IsNullOrEmpty(values) && !string.IsNullOrEmpty(dto.Propertykeys) && !string.IsNullOrEmpty(keys))
                        {
                            // The four type checks are separate ifs rather than an else chain.
                            // Since keys can equal at most one name, only one switch runs per
                            // entry. Within a switch, a repeated key overwrites scalar fields with
                            // the later value, while list-backed keys keep every value.
                            if (keys == "OfficeProducts")
                            {
                                switch (dto.Propertykeys)
                                {
                                    // Only the number is stored here. In the second pass the size
                                    // is attached only if this number is positive. For example,
                                    // "12.5" together with a MaximumExpandableSizeUnitOfMeasure of
                                    // "cm" yields 12.5 CM.
                                    case "MaximumExpandableSize":
                                        maximumExpandableSize.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "MaximumExpandableSizeUnitOfMeasure":
                                        // The unit is matched case-insensitively by
                                        // GetLengthUnitOfMeasure, and any text it does not
                                        // recognise becomes IN.
                                        maximumExpandableSize.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "InkColor":
                                        InkColor.Add(values);
                                        break;
                                    case "LineSize":
                                        // GetLineSize turns a bucket label into a number and
                                        // returns 0.3 for any unrecognised label. Any non-empty
                                        // LineSize value therefore makes LineSize.Value positive,
                                        // and the size will be attached. For example, "1.0-1.9mm"
                                        // stores 1.0, and "0.4mm" also stores 0.3.
                                        LineSize.Value = GetLineSize(values);
                                        break;
                                    case "LineSizeUnitOfMeasure":
                                        LineSize.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "RecycledContentPercentage":
                                        // A result of zero or less leaves both the percentage and
                                        // its Specified flag unset, so the field stays absent
                                        // rather than being sent as 0. The text is converted
                                        // twice: once for the test and once to store.
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            officeProducts.RecycledContentPercentage = DataConvert.ToDecimal(values);
                                            officeProducts.RecycledContentPercentageSpecified = true;
                                        }
                                        break;
                                    case "PreConsumerRecycledContent":
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            officeProducts.PreConsumerRecycledContent = DataConvert.ToDecimal(values);
                                            officeProducts.PreConsumerRecycledContentSpecified = true;
                                        }
                                        break;
                                    case "PostConsumerRecycledContent":
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            officeProducts.PostConsumerRecycledContent = DataConvert.ToDecimal(values);
                                            officeProducts.PostConsumerRecycledContentSpecified = true;
                                        }
                                        break;
                                    case "MediaStorageCapacity":
                                        // Free-text attributes such as this are copied exactly as
                                        // given, with no trimming or checking.
                                        officeProducts.MediaStorageCapacity = values;
                                        break;
                                    case "CoreDiameter":
                                        CoreDiameter.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "CoreDiameterUnitOfMeasure":
                                        CoreDiameter.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "NumberOfFasteners":
                                        // The count is parsed only to check that it is positive;
                                        // the stored value is the original string, not the parsed
                                        // integer. A value whose conversion gives 0 or less is
                                        // dropped.
                                        if (DataConvert.ToInt(values) > 0)
                                            officeProducts.NumberOfFasteners = values;
                                        break;
                                    case "FastenerCapacity":
                                        FastenerCapacity.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "FastenerCapacityUnitOfMeasure":
                                        FastenerCapacity.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "SpecialFeatures":
                                        officeProducts.SpecialFeatures = values;
                                        break;
                                    case "MaterialType":
                                        // For OfficeProducts every MaterialType entry is
                                        // collected, and all of them are attached as an array in
                                        // the second pass.
                                        MaterialType.Add(values);
                                        break;
                                    case "ClosureType":
                                        officeProducts.ClosureType = values;
                                        break;
                                    case "NumberOfHoles":
                                        if (DataConvert.ToInt(values) > 0)
                                            officeProducts.NumberOfHoles = values;
                                        break;
                                     case "CoverMaterial":
                                        officeProducts.CoverMaterial = values;
                                        break;
                                     case "TabCutType":
                                        officeProducts.TabCutType = values;
                                        break;
                                     case "TabPosition":
                                        officeProducts.TabPosition = values;
                                        break;
                                     case "IsPrePrinted":
                                        // Unlike the numeric fields, IsPrePrinted is marked
                                        // specified as soon as the property appears. A false
                                        // conversion result is therefore sent as an explicit false
                                        // rather than left out.
                                        officeProducts.IsPrePrinted = DataConvert.ToBoolean(values);
                                        officeProducts.IsPrePrintedSpecified = true;
                                        break;
                                     case "CoatingDescription":
                                        officeProducts.CoatingDescription = values;
                                        break;
                                     case "PaperFinish":
                                        officeProducts.PaperFinish = values;
                                        break;
                                     case "PaperSize":
                                        officeProducts.PaperSize = values;
                                        break;
                                    case "BrightnessRating":
                                        if (DataConvert.ToInt(values) > 0)
                                            officeProducts.BrightnessRating = values;
                                        break;
                                    case "BallpointPenType":
                                        officeProducts.BallpointPenType = values;
                                        break;
                                    case "TipDescription":
                                        TipDescription.Add(values);
                                        break;
                                    case "Diameter":
                                        Diameter.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "DiameterUnitOfMeasure":
                                        Diameter.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "PencilLeadHardness":
                                        officeProducts.PencilLeadHardness = values;
                                        break;
                                    case "PointType":
                                        officeProducts.PointType = values;
                                        break;
                                    case "PaperCornerType":
                                        officeProducts.PaperCornerType = values;
                                        break;
                                    case "ItemPackageQuantity":
                                        if (DataConvert.ToInt(values) > 0)
                                            officeProducts.ItemPackageQuantity = values;
                                        break;
                                    case "VariationTheme":
                                        // Both forms of the theme are kept. The mapped enum goes
                                        // into the variation data at once, and the raw string
                                        // later decides the parent marking. An unrecognised theme
                                        // still counts as present and maps to Color.
                                        VariationTheme = values;
                                        officeProductsVariationData.VariationTheme = GetOfficeProductsVariationDataVariationTheme(values);
                                        officeProductsVariationData.VariationThemeSpecified = true;
                                        break;
                                    default: break;
                                }
                            }
                            // WritingInstruments reads a smaller key set. Expandable size, core
                            // diameter, fastener, hole, tab, cover, coating, paper and media keys
                            // are not read, so such properties are silently ignored for this type.
                            if (keys == "WritingInstruments")
                            {
                                switch (dto.Propertykeys)
                                {
                                    case "InkColor":
                                        // InkColor and the other shared lists are filled here for
                                        // writing instruments exactly as in the OfficeProducts
                                        // branch; only the branch matching keys ever adds to them.
                                        InkColor.Add(values);
                                        break;
                                    case "LineSize":
                                        LineSize.Value = GetLineSize(values);
                                        break;
                                    case "LineSizeUnitOfMeasure":
                                        LineSize.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "RecycledContentPercentage":
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            writingInstruments.RecycledContentPercentage = DataConvert.ToDecimal(values);
                                            writingInstruments.RecycledContentPercentageSpecified = true;
                                        }
                                        break;
                                    case "PreConsumerRecycledContent":
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            writingInstruments.PreConsumerRecycledContent = DataConvert.ToDecimal(values);
                                            writingInstruments.PreConsumerRecycledContentSpecified = true;
                                        }
                                        break;
                                    case "PostConsumerRecycledContent":
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            writingInstruments.PostConsumerRecycledContent = DataConvert.ToDecimal(values);
                                            writingInstruments.PostConsumerRecycledContentSpecified = true;
                                        }
                                        break;
                                    case "SpecialFeatures":
                                        writingInstruments.SpecialFeatures = values;
                                        break;
                                    case "MaterialType":
                                        MaterialType.Add(values);
                                        break;
                                    case "BallpointPenType":
                                        writingInstruments.BallpointPenType = values;
                                        break;
                                    case "TipDescription":
                                        TipDescription.Add(values);
                                        break;
                                    case "Diameter":
                                        Diameter.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "DiameterUnitOfMeasure":
                                        Diameter.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "PencilLeadHardness":
                                        writingInstruments.PencilLeadHardness = values;
                                        break;
                                    case "PointType":
                                        writingInstruments.PointType = values;
                                        break;
                                    case "ItemPackageQuantity":
                                        if (DataConvert.ToInt(values) > 0)
                                            writingInstruments.ItemPackageQuantity = values;
                                        break;
                                    case "VariationTheme":
                                        VariationTheme = values;
                                        // Writing instruments map only Color and LineSize themes.
                                        // Any other text, ColorPaperSize included, becomes Color,
                                        // though the raw string is still recorded for the parent
                                        // check.
                                        writingInstrumentsVariationData.VariationTheme = GetWritingInstrumentsVariationDataVariationTheme(values);
                                        writingInstrumentsVariationData.VariationThemeSpecified = true;
                                        break;
                                    default: break;
                                }
                            }
                            // PaperProducts does not read InkColor, LineSize, MaterialType,
                            // TipDescription, MediaStorageCapacity, BallpointPenType,
                            // PencilLeadHardness or PointType. In its second pass it attaches none
                            // of the list values.
                            if (keys == "PaperProducts")
                            {
                                switch (dto.Propertykeys)
                                {
                                    case "MaximumExpandableSize":
                                        maximumExpandableSize.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "MaximumExpandableSizeUnitOfMeasure":
                                        maximumExpandableSize.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "RecycledContentPercentage":
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            paperProducts.RecycledContentPercentage = DataConvert.ToDecimal(values);
                                            paperProducts.RecycledContentPercentageSpecified = true;
                                        }
                                        break;
                                    case "PreConsumerRecycledContent":
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            paperProducts.PreConsumerRecycledContent = DataConvert.ToDecimal(values);
                                            paperProducts.PreConsumerRecycledContentSpecified = true;
                                        }
                                        break;
                                    case "PostConsumerRecycledContent":
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            paperProducts.PostConsumerRecycledContent = DataConvert.ToDecimal(values);
                                            paperProducts.PostConsumerRecycledContentSpecified = true;
                                        }
                                        break;
                                    case "CoreDiameter":
                                        CoreDiameter.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "CoreDiameterUnitOfMeasure":
                                        CoreDiameter.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "NumberOfFasteners":
                                        if (DataConvert.ToInt(values) > 0)
                                            paperProducts.NumberOfFasteners = values;
                                        break;
                                    case "FastenerCapacity":
                                        FastenerCapacity.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "FastenerCapacityUnitOfMeasure":
                                        FastenerCapacity.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "SpecialFeatures":
                                        paperProducts.SpecialFeatures = values;
                                        break;
                                    case "ClosureType":
                                        paperProducts.ClosureType = values;
                                        break;
                                    case "NumberOfHoles":
                                        if (DataConvert.ToInt(values) > 0)
                                            paperProducts.NumberOfHoles = values;
                                        break;
                                    case "CoverMaterial":
                                        paperProducts.CoverMaterial = values;
                                        break;
                                    case "TabCutType":
                                        paperProducts.TabCutType = values;
                                        break;
                                    case "TabPosition":
                                        paperProducts.TabPosition = values;
                                        break;
                                    case "IsPrePrinted":
                                        paperProducts.IsPrePrinted = DataConvert.ToBoolean(values);
                                        paperProducts.IsPrePrintedSpecified = true;
                                        break;
                                    case "CoatingDescription":
                                        paperProducts.CoatingDescription = values;
                                        break;
                                    case "PaperFinish":
                                        paperProducts.PaperFinish = values;
                                        break;
                                    case "PaperSize":
                                        paperProducts.PaperSize = values;
                                        break;
                                    case "BrightnessRating":
                                        if (DataConvert.ToInt(values) > 0)
                                            paperProducts.BrightnessRating = values;
                                        break;
                                    case "Diameter":
                                        Diameter.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "DiameterUnitOfMeasure":
                                        Diameter.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "PaperCornerType":
                                        paperProducts.PaperCornerType = values;
                                        break;
                                    case "ItemPackageQuantity":
                                        // The package quantity keeps its original text once the
                                        // integer check passes, as in the other branches.
                                        if(DataConvert.ToInt(values)>0)
                                            paperProducts.ItemPackageQuantity = values;
                                        break;
                                    case "VariationTheme":
                                        VariationTheme = values;
                                        // The paper-product theme mapper has no LineSize entry, so
                                        // a LineSize theme is stored as Color here.
                                        paperProductsVariationData.VariationTheme = GetPaperProductsVariationDataVariationTheme(values);
                                        paperProductsVariationData.VariationThemeSpecified = true;
                                        break;
                                    default: break;
                                }
                            }
                            // EducationalSupplies reads every OfficeProducts key except
                            // MaterialType. Its second pass does not attach the material list
                            // either.
                            if (keys == "EducationalSupplies")
                            {
                                switch (dto.Propertykeys)
                                {
                                    case "MaximumExpandableSize":
                                        maximumExpandableSize.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "MaximumExpandableSizeUnitOfMeasure":
                                        maximumExpandableSize.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "InkColor":
                                        InkColor.Add(values);
                                        break;
                                    case "LineSize":
                                        LineSize.Value = GetLineSize(values);
                                        break;
                                    case "LineSizeUnitOfMeasure":
                                        LineSize.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "RecycledContentPercentage":
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            educationalSupplies.RecycledContentPercentage = DataConvert.ToDecimal(values);
                                            educationalSupplies.RecycledContentPercentageSpecified = true;
                                        }
                                        break;
                                    case "PreConsumerRecycledContent":
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            educationalSupplies.PreConsumerRecycledContent = DataConvert.ToDecimal(values);
                                            educationalSupplies.PreConsumerRecycledContentSpecified = true;
                                        }
                                        break;
                                    case "PostConsumerRecycledContent":
                                        if (DataConvert.ToDecimal(values) > 0)
                                        {
                                            educationalSupplies.PostConsumerRecycledContent = DataConvert.ToDecimal(values);
                                            educationalSupplies.PostConsumerRecycledContentSpecified = true;
                                        }
                                        break;
                                    case "MediaStorageCapacity":
                                        educationalSupplies.MediaStorageCapacity = values;
                                        break;
                                    case "CoreDiameter":
                                        CoreDiameter.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "CoreDiameterUnitOfMeasure":
                                        CoreDiameter.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "NumberOfFasteners":
                                        if (DataConvert.ToInt(values) > 0)
                                            educationalSupplies.NumberOfFasteners = values;
                                        break;
                                    case "FastenerCapacity":
                                        FastenerCapacity.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "FastenerCapacityUnitOfMeasure":
                                        FastenerCapacity.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "SpecialFeatures":
                                        educationalSupplies.SpecialFeatures = values;
                                        break;
                                    case "ClosureType":
                                        educationalSupplies.ClosureType = values;
                                        break;
                                    case "NumberOfHoles":
                                        if (DataConvert.ToInt(values) > 0)
                                            educationalSupplies.NumberOfHoles = values;
                                        break;
                                    case "CoverMaterial":
                                        educationalSupplies.CoverMaterial = values;
                                        break;
                                    case "TabCutType":
                                        educationalSupplies.TabCutType = values;
                                        break;
                                    case "TabPosition":
                                        educationalSupplies.TabPosition = values;
                                        break;
                                    case "IsPrePrinted":
                                        educationalSupplies.IsPrePrinted = DataConvert.ToBoolean(values);
                                        educationalSupplies.IsPrePrintedSpecified = true;
                                        break;
                                    case "CoatingDescription":
                                        educationalSupplies.CoatingDescription = values;
                                        break;
                                    case "PaperFinish":
                                        educationalSupplies.PaperFinish = values;
                                        break;
                                    case "PaperSize":
                                        educationalSupplies.PaperSize = values;
                                        break;
                                    case "BrightnessRating":
                                        if (DataConvert.ToInt(values) > 0)
                                            educationalSupplies.BrightnessRating = values;
                                        break;
                                    case "BallpointPenType":
                                        educationalSupplies.BallpointPenType = values;
                                        break;
                                    case "TipDescription":
                                        TipDescription.Add(values);
                                        break;
                                    case "Diameter":
                                        Diameter.Value = DataConvert.ToDecimal(values);
                                        break;
                                    case "DiameterUnitOfMeasure":
                                        Diameter.unitOfMeasure = GetLengthUnitOfMeasure(values);
                                        break;
                                    case "PencilLeadHardness":
                                        educationalSupplies.PencilLeadHardness = values;
                                        break;
                                    case "PointType":
                                        educationalSupplies.PointType = values;
                                        break;
                                    case "PaperCornerType":
                                        educationalSupplies.PaperCornerType = values;
                                        break;
                                    case "ItemPackageQuantity":
                                        if (DataConvert.ToInt(values) > 0)
                                            educationalSupplies.ItemPackageQuantity = values;
                                        break;
                                    case "VariationTheme":
                                        VariationTheme = values;
                                        // As in the other branches, the last VariationTheme entry
                                        // wins, both for the raw string and for the enum.
                                        educationalSuppliesVariationData.VariationTheme = GetEducationalSuppliesVariationDataVariationTheme(values);
                                        educationalSuppliesVariationData.VariationThemeSpecified = true;
                                        break;
                                    default: break;
                                }
                            }

                        }
                    }
                }
                // Country of origin and warnings belong to the Office itself, not to the product
                // type. They are set for any keys value, including unrecognised ones, after
                // surrounding whitespace is trimmed.
                if (!string.IsNullOrEmpty(spProductDTO.CountryOfOrigion))
                {
                    office.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
                }
                if (!string.IsNullOrEmpty(spProductDTO.Warnings))
                {
                    office.Warnings = spProductDTO.Warnings.Trim();
                }
            }
            #endregion
            #region productTypeData
            // Second pass: moves the gathered values onto the chosen product type. Each length is
            // attached only when its number is positive, which also drops a unit that arrived
            // without a number. A number that arrived without a unit is attached with whatever
            // unit the LengthDimension already held.
            if (!string.IsNullOrEmpty(keys))
            {
                if (keys == "OfficeProducts")
                {
                    if (maximumExpandableSize.Value > 0)
                    {
                        officeProducts.MaximumExpandableSize = maximumExpandableSize;
                    }
                    if (InkColor.Count > 0)
                    {
                        // The list is copied into a new array of exactly the gathered size,
                        // keeping the order in which the properties appeared.
                        string[] InkColors = new string[InkColor.Count];
                        InkColor.CopyTo(InkColors);
                        officeProducts.InkColor = InkColors;
                    }
                    if (MaterialType.Count > 0)
                    {
                        string[] MaterialTypes = new string[MaterialType.Count];
                        MaterialType.CopyTo(MaterialTypes);
                        officeProducts.MaterialType = MaterialTypes;
                    }
                    if (TipDescription.Count > 0)
                    {
                        string[] TipDescriptions = new string[TipDescription.Count];
                        TipDescription.CopyTo(TipDescriptions);
                        officeProducts.TipDescription = TipDescriptions;
                    }
                    // Once any LineSize property has been seen this test is true, because
                    // GetLineSize never returns zero or less.
                    if (LineSize.Value > 0)
                    {
                        officeProducts.LineSize = LineSize;
                    }
                    if (CoreDiameter.Value > 0)
                    {
                        officeProducts.CoreDiameter = CoreDiameter;
                    }
                    if (FastenerCapacity.Value > 0)
                    {
                        officeProducts.FastenerCapacity = FastenerCapacity;
                    }
                    if (Diameter.Value > 0)
                    {
                        officeProducts.Diameter = Diameter;
                    }
                    // A VariationTheme property marks the product as a variation parent. The
                    // Specified flag was already set when the theme was read, and setting it again
                    // keeps it true on this path.
                    if (!string.IsNullOrEmpty(VariationTheme))
                    {
                        officeProductsVariationData.Parentage = OfficeProductsVariationDataParentage.parent;
                        officeProductsVariationData.VariationThemeSpecified = true;
                        officeProducts.VariationData = officeProductsVariationData;
                    }
                    //卖点判断
                    if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                    {
                        PropertySetValueHelper helper = new PropertySetValueHelper();
                        Dictionary<string, string> keysdic = null;
                        string sellproinfos = spProductDTO.Sellproinfos;
                        // The sell properties arrive as one string, Sellproinfos, and
                        // GetSellProertyList turns it into a name-to-value dictionary. A null
                        // result skips the whole block, so the product keeps whatever variation
                        // marking was set just above.
                        keysdic = GetSellProertyList(sellproinfos);
                        if (keysdic != null)
                        {
                            // Sell properties take priority over values from the property pass.
                            // PaperSize replaces any earlier PaperSize, and names other than the
                            // four handled here are ignored.
                            foreach (string sellpro in keysdic.Keys)
                            {
                                if (sellpro == "Color")
                                {
                                    // The same sell-property text fills both Color and ColorMap;
                                    // no mapping to a standard colour is done here.
                                    officeProductsColorSpecification.Color = keysdic[sellpro];
                                    officeProductsColorSpecification.ColorMap = keysdic[sellpro];
                                    officeProducts.ColorSpecification = officeProductsColorSpecification;
                                }
                                else if (sellpro == "LineSize")
                                {
                                    // This switch has no default. An unlisted label leaves
                                    // LineSize as it was after the property pass, and it is still
                                    // assigned below, even when its Value is zero, so the positive
                                    // check applied earlier does not hold here. A listed label
                                    // such as "0.7mm" sets 0.7 with unit MM, replacing any unit
                                    // given in the properties.
                                    switch (keysdic[sellpro])
                                    {
                                        case "0.3mm":
                                            LineSize.Value = 0.3M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "0.5mm":
                                            LineSize.Value = 0.5M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "0.7mm":
                                            LineSize.Value = 0.7M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "0.9mm":
                                            LineSize.Value = 0.9M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "1.0-1.9mm":
                                            LineSize.Value = 1.0M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "2mm-and-above":
                                            LineSize.Value = 2.0M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                    }
                                    officeProducts.LineSize= LineSize;
                                }
                                else if (sellpro == "MaximumExpandableSize")
                                {
                                    // The sell value is read as a plain number in centimetres:
                                    // "30" becomes 30 CM, replacing any size and unit from the
                                    // property pass. A result of zero or less leaves the earlier
                                    // size, if any, in place.
                                    if (DataConvert.ToDecimal(keysdic[sellpro]) > 0)
                                    {
                                        maximumExpandableSize.Value = DataConvert.ToDecimal(keysdic[sellpro]);
                                        maximumExpandableSize.unitOfMeasure = LengthUnitOfMeasure.CM;
                                        officeProducts.MaximumExpandableSize = maximumExpandableSize;
                                    }
                                }
                                else if (sellpro == "PaperSize")
                                {
                                    officeProducts.PaperSize = keysdic[sellpro];
                                }
                            }
                            // Any product with a non-null sell-property dictionary is marked as a
                            // variation child, replacing the parent marking set above. Its
                            // variation data is attached even when no VariationTheme property was
                            // read, in which case this method never assigned a theme.
                            officeProductsVariationData.Parentage = OfficeProductsVariationDataParentage.child;
                            officeProductsVariationData.VariationThemeSpecified = true;
                            officeProducts.VariationData = officeProductsVariationData;
                        }
                    }
                    // The filled OfficeProducts becomes the single item of the product type. Each
                    // type branch assigns exactly one item.
                    officeProductType.Item = officeProducts;
                }
                else if (keys == "WritingInstruments")
                {
                    // Writing instruments attach only the ink colour, material and tip lists, the
                    // line size and the diameter. The other shared locals are never filled for
                    // this type.
                    if (InkColor.Count > 0)
                    {
                        string[] InkColors = new string[InkColor.Count];
                        InkColor.CopyTo(InkColors);
                        writingInstruments.InkColor = InkColors;
                    }
                    if (MaterialType.Count > 0)
                    {
                        string[] MaterialTypes = new string[MaterialType.Count];
                        MaterialType.CopyTo(MaterialTypes);
                        writingInstruments.MaterialType = MaterialTypes;
                    }
                    if (TipDescription.Count > 0)
                    {
                        string[] TipDescriptions = new string[TipDescription.Count];
                        TipDescription.CopyTo(TipDescriptions);
                        writingInstruments.TipDescription = TipDescriptions;
                    }
                    if (LineSize.Value > 0)
                    {
                        writingInstruments.LineSize = LineSize;
                    }
                    if (Diameter.Value > 0)
                    {
                        writingInstruments.Diameter = Diameter;
                    }
                    if (!string.IsNullOrEmpty(VariationTheme))
                    {
                        writingInstrumentsVariationData.Parentage = WritingInstrumentsVariationDataParentage.parent;
                        writingInstrumentsVariationData.VariationThemeSpecified = true;
                        writingInstruments.VariationData = writingInstrumentsVariationData;
                    }
                    //卖点判断
                    if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                    {
                        PropertySetValueHelper helper = new PropertySetValueHelper();
                        Dictionary<string, string> keysdic = null;
                        string sellproinfos = spProductDTO.Sellproinfos;
                        keysdic = GetSellProertyList(sellproinfos);
                        if (keysdic != null)
                        {
                            // Writing instruments honour only Color and LineSize sell properties;
                            // PaperSize or MaximumExpandableSize entries are ignored here.
                            foreach (string sellpro in keysdic.Keys)
                            {
                                if (sellpro == "Color")
                                {
                                    writingInstrumentsColorSpecification.Color = keysdic[sellpro];
                                    writingInstrumentsColorSpecification.ColorMap = keysdic[sellpro];
                                    writingInstruments.ColorSpecification = writingInstrumentsColorSpecification;
                                }
                                else if (sellpro == "LineSize") 
                                {
                                    // This is the same label-to-size table as GetLineSize, but
                                    // without its 0.3 fallback, so an unknown label changes
                                    // nothing.
                                    switch (keysdic[sellpro])
                                    {
                                        case "0.3mm":
                                            LineSize.Value = 0.3M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "0.5mm":
                                            LineSize.Value = 0.5M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "0.7mm":
                                            LineSize.Value = 0.7M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "0.9mm":
                                            LineSize.Value = 0.9M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "1.0-1.9mm":
                                            LineSize.Value = 1.0M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "2mm-and-above":
                                            LineSize.Value = 2.0M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                    }
                                    writingInstruments.LineSize = LineSize;
                                }
                            }
                            // As in the other branches, the sell-property block makes the product
                            // a variation child, whatever the property pass decided.
                            writingInstrumentsVariationData.Parentage = WritingInstrumentsVariationDataParentage.child;
                            writingInstrumentsVariationData.VariationThemeSpecified = true;
                            writingInstruments.VariationData = writingInstrumentsVariationData;
                        }
                    }
                    officeProductType.Item = writingInstruments;
                }
                else if (keys == "PaperProducts")
                {
                    // Paper products attach only the four length values and the variation data.
                    // The list locals stay empty for this type because its first-pass switch never
                    // adds to them.
                    if (maximumExpandableSize.Value > 0)
                    {
                        paperProducts.MaximumExpandableSize = maximumExpandableSize;
                    }
                    if (CoreDiameter.Value > 0)
                    {
                        paperProducts.CoreDiameter = CoreDiameter;
                    }
                    if (FastenerCapacity.Value > 0)
                    {
                        paperProducts.FastenerCapacity = FastenerCapacity;
                    }
                    if (Diameter.Value > 0)
                    {
                        paperProducts.Diameter = Diameter;
                    }
                    if (!string.IsNullOrEmpty(VariationTheme))
                    {
                        paperProductsVariationData.Parentage = PaperProductsVariationDataParentage.parent;
                        paperProductsVariationData.VariationThemeSpecified = true;
                        paperProducts.VariationData = paperProductsVariationData;
                    }
                    //卖点判断
                    if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                    {
                        PropertySetValueHelper helper = new PropertySetValueHelper();
                        Dictionary<string, string> keysdic = null;
                        string sellproinfos = spProductDTO.Sellproinfos;
                        keysdic = GetSellProertyList(sellproinfos);
                        if (keysdic != null)
                        {
                            foreach (string sellpro in keysdic.Keys)
                            {
                                // Paper products handle Color, MaximumExpandableSize and PaperSize
                                // sell properties; a LineSize sell property is ignored, in line
                                // with the missing LineSize theme.
                                if (sellpro == "Color")
                                {
                                    paperProductsColorSpecification.Color = keysdic[sellpro];
                                    paperProductsColorSpecification.ColorMap = keysdic[sellpro];
                                    paperProducts.ColorSpecification = paperProductsColorSpecification;
                                }
                                else if (sellpro == "MaximumExpandableSize")
                                {
                                    if (DataConvert.ToDecimal(keysdic[sellpro]) > 0)
                                    {
                                        maximumExpandableSize.Value = DataConvert.ToDecimal(keysdic[sellpro]);
                                        maximumExpandableSize.unitOfMeasure = LengthUnitOfMeasure.CM;
                                        paperProducts.MaximumExpandableSize = maximumExpandableSize;
                                    }
                                }
                                else if (sellpro == "PaperSize")
                                {
                                    // The sell-property paper size replaces any PaperSize read
                                    // from the property list.
                                    paperProducts.PaperSize = keysdic[sellpro];
                                }
                            }
                            paperProductsVariationData.Parentage = PaperProductsVariationDataParentage.child;
                            paperProductsVariationData.VariationThemeSpecified = true;
                            paperProducts.VariationData = paperProductsVariationData;
                        }
                    }
                    officeProductType.Item = paperProducts;
                }
                else if (keys == "EducationalSupplies")
                {
                    // Educational supplies attach every shared value except the material list,
                    // which their first-pass switch never fills.
                    if (maximumExpandableSize.Value > 0)
                    {
                        educationalSupplies.MaximumExpandableSize = maximumExpandableSize;
                    }
                    if (InkColor.Count > 0)
                    {
                        string[] InkColors = new string[InkColor.Count];
                        InkColor.CopyTo(InkColors);
                        educationalSupplies.InkColor = InkColors;
                    }
                    if (TipDescription.Count > 0)
                    {
                        string[] TipDescriptions = new string[TipDescription.Count];
                        TipDescription.CopyTo(TipDescriptions);
                        educationalSupplies.TipDescription = TipDescriptions;
                    }
                    if (LineSize.Value > 0)
                    {
                        educationalSupplies.LineSize = LineSize;
                    }
                    if (CoreDiameter.Value > 0)
                    {
                        educationalSupplies.CoreDiameter = CoreDiameter;
                    }
                    if (FastenerCapacity.Value > 0)
                    {
                        educationalSupplies.FastenerCapacity = FastenerCapacity;
                    }
                    if (Diameter.Value > 0)
                    {
                        educationalSupplies.Diameter = Diameter;
                    }
                    if (!string.IsNullOrEmpty(VariationTheme))
                    {
                        educationalSuppliesVariationData.Parentage = EducationalSuppliesVariationDataParentage.parent;
                        educationalSuppliesVariationData.VariationThemeSpecified = true;
                        educationalSupplies.VariationData = educationalSuppliesVariationData;
                    }
                    //卖点判断
                    if (spProductDTO != null && !string.IsNullOrEmpty(spProductDTO.Sellproinfos))
                    {
                        PropertySetValueHelper helper = new PropertySetValueHelper();
                        Dictionary<string, string> keysdic = null;
                        string sellproinfos = spProductDTO.Sellproinfos;
                        keysdic = GetSellProertyList(sellproinfos);
                        // All four sell properties are honoured here, matching the OfficeProducts
                        // branch.
                        if (keysdic != null)
                        {
                            foreach (string sellpro in keysdic.Keys)
                            {
                                if (sellpro == "Color")
                                {
                                    educationalSuppliesColorSpecification.Color = keysdic[sellpro];
                                    educationalSuppliesColorSpecification.ColorMap = keysdic[sellpro];
                                    educationalSupplies.ColorSpecification = educationalSuppliesColorSpecification;
                                }
                                else if (sellpro == "LineSize")
                                {
                                    switch (keysdic[sellpro])
                                    {
                                        case "0.3mm":
                                            LineSize.Value = 0.3M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "0.5mm":
                                            LineSize.Value = 0.5M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "0.7mm":
                                            LineSize.Value = 0.7M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "0.9mm":
                                            LineSize.Value = 0.9M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "1.0-1.9mm":
                                            LineSize.Value = 1.0M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                        case "2mm-and-above":
                                            LineSize.Value = 2.0M;
                                            LineSize.unitOfMeasure = LengthUnitOfMeasure.MM;
                                            break;
                                    }
                                    educationalSupplies.LineSize = LineSize;
                                }
                                else if (sellpro == "MaximumExpandableSize")
                                {
                                    if (DataConvert.ToDecimal(keysdic[sellpro]) > 0)
                                    {
                                        // As for office and paper products, the sell-property size
                                        // is forced to centimetres.
                                        maximumExpandableSize.Value = DataConvert.ToDecimal(keysdic[sellpro]);
                                        maximumExpandableSize.unitOfMeasure = LengthUnitOfMeasure.CM;
                                        educationalSupplies.MaximumExpandableSize = maximumExpandableSize;
                                    }
                                }
                                else if (sellpro == "PaperSize")
                                {
                                    educationalSupplies.PaperSize = keysdic[sellpro];
                                }
                            }
                            // A sell-property dictionary always turns the educational-supplies
                            // product into a variation child, overriding any parent marking.
                            educationalSuppliesVariationData.Parentage = EducationalSuppliesVariationDataParentage.child;
                            educationalSuppliesVariationData.VariationThemeSpecified = true;
                            educationalSupplies.VariationData = educationalSuppliesVariationData;
                        }
                    }
                    officeProductType.Item = educationalSupplies;
                }
            }
            // The product type is attached and the Office returned on every path. Callers always
            // receive a non-null Office, even when keys matched no type and ProductType.Item is
            // unset.
            office.ProductType = officeProductType;
            return office;
            #endregion
        }
        /// <summary>
        /// Maps a line-size bucket label to its lower bound as a bare number. Only exact,
        /// case-sensitive labels match; anything else, such as "0.4mm" or "0.5 mm", returns 0.3.
        /// The unit is not set here; it comes from a separate LineSizeUnitOfMeasure property.
        /// </summary>
        private decimal GetLineSize(string values)
        {
            switch (values)
            {
                case "0.3mm":
                    return 0.3M;
                case "0.5mm":
                    return 0.5M;
                case "0.7mm":
                    return 0.7M;
                case "0.9mm":
                    return 0.9M;
                case "1.0-1.9mm":
                    return 1.0M;
                case "2mm-and-above":
                    return 2.0M;
                default:
                    return 0.3M;
            }
        }
        //用品
        private EducationalSuppliesVariationDataVariationTheme GetEducationalSuppliesVariationDataVariationTheme(string values)
        {
            // Matches theme names exactly and case-sensitively. Color, ColorPaperSize, LineSize,
            // MaximumExpandableSize and PaperSize are recognised; anything else becomes Color, so
            // an unknown theme is never rejected.
            switch (values)
            {
                case "Color":
                    return EducationalSuppliesVariationDataVariationTheme.Color;
                case "ColorPaperSize":
                    return EducationalSuppliesVariationDataVariationTheme.ColorPaperSize;
                case "LineSize":
                    return EducationalSuppliesVariationDataVariationTheme.LineSize;
                case "MaximumExpandableSize":
                    return EducationalSuppliesVariationDataVariationTheme.MaximumExpandableSize;
                case "PaperSize":
                    return EducationalSuppliesVariationDataVariationTheme.PaperSize;
                default: return EducationalSuppliesVariationDataVariationTheme.Color;
            }
        }
        //文件用品
        private PaperProductsVariationDataVariationTheme GetPaperProductsVariationDataVariationTheme(string values)
        {
            // Paper products have no LineSize theme. LineSize, like any unknown name, maps to
            // Color, which fits the sell-property step ignoring LineSize for this type.
            switch (values)
            {
                case "Color":
                    return PaperProductsVariationDataVariationTheme.Color;
                case "ColorPaperSize":
                    return PaperProductsVariationDataVariationTheme.ColorPaperSize;
                case "MaximumExpandableSize":
                    return PaperProductsVariationDataVariationTheme.MaximumExpandableSize;
                case "PaperSize":
                    return PaperProductsVariationDataVariationTheme.PaperSize;
                default: return PaperProductsVariationDataVariationTheme.Color;
            }
        }

        //书写用品
        private WritingInstrumentsVariationDataVariationTheme GetWritingInstrumentsVariationDataVariationTheme(string values)
        {
            // Writing instruments recognise two themes, matching the two sell properties handled
            // for them; everything else falls back to Color.
            switch (values)
            {
                case "Color":
                    return WritingInstrumentsVariationDataVariationTheme.Color;
                case "LineSize":
                    return WritingInstrumentsVariationDataVariationTheme.LineSize;
                default: return WritingInstrumentsVariationDataVariationTheme.Color;
            }
        }

        //办公用品
        private OfficeProductsVariationDataVariationTheme GetOfficeProductsVariationDataVariationTheme(string values)
        {
            // Office products recognise the same five theme names as educational supplies, with
            // Color as the fallback.
            switch (values)
            {
                case "Color":
                    return OfficeProductsVariationDataVariationTheme.Color;
                case "ColorPaperSize":
                    return OfficeProductsVariationDataVariationTheme.ColorPaperSize;
                case "LineSize":
                    return OfficeProductsVariationDataVariationTheme.LineSize;
                case "MaximumExpandableSize":
                    return OfficeProductsVariationDataVariationTheme.MaximumExpandableSize;
                case "PaperSize":
                    return OfficeProductsVariationDataVariationTheme.PaperSize;
                default: return OfficeProductsVariationDataVariationTheme.Color;
            }
        }

        /// <summary>
        /// Upper-cases the unit before matching, so "mm" and "Mm" both give MM. Any other text,
        /// such as "inch" or "cm " with a trailing space, falls back to IN. Callers here pass only
        /// values the property loop has already checked to be non-empty.
        /// </summary>
        private LengthUnitOfMeasure GetLengthUnitOfMeasure(string values)
        {
            switch(values.ToUpper()){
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
                default: return LengthUnitOfMeasure.IN;
            }
        }
    }
}
