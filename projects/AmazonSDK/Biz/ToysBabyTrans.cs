/*
 * Turns a product record's flat list of key/value properties into one populated ToysBaby object.
 * TransData walks the list once and routes each known key through a switch. Scalar text goes
 * straight onto the object. Repeated keys collect into lists. Each measured value and its unit
 * arrive as separate entries, so they are gathered into local dimension objects. After the loop,
 * each gathered piece is attached only if its value passed a positivity or non-empty test.
 * Variation data is then marked parent when a theme was given, or child when sell properties are
 * present. The private mappers turn free text into enum values and fall back to a fixed default on
 * unmatched input.
 */
namespace AmazonSDK.Biz {
	using AmazonSDK.DTO;

	using AmazonSDK.Request;
	using CSVLib;
	using Renrafen.CommonUtil;
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;

 /// <summary>
 /// Converts product properties into a ToysBaby object. The private Get… mappers below are used
 /// only by TransData, and each returns a fixed default when no case matches.
 /// </summary>
 public class ToysBabyTrans : BaseTrans {
		/// <summary>
		/// keys chooses the product type, and spProductDTO supplies the properties. With a null DTO
		/// or an empty property list, the loop and the ProductType step are skipped, and the result
		/// is a ToysBaby with none of the collected members attached.
		/// </summary>
		public override object TransData(string keys, SpProductDTO spProductDTO) {
			// All containers are created up front because a value and its unit may appear in
			// either order. They are attached to toysBaby only after the loop, once it is known
			// whether a usable value arrived.
			var toysBaby = new ToysBaby();
			var toysBabyVariationData = new ToysBabyVariationData();
			var ageRecommendation = new AgeRecommendation();
			var rearFacingWeight = new RearFacingWeight();
			var shoulderHarnessHeight = new ShoulderHarnessHeight();
			var ageMinimum = new MinimumAgeRecommendedDimension();
			var forwardFacingWeight = new ForwardFacingWeight();
			var ageMaximum = new AgeRecommendedDimension();
			// These lists take every occurrence of a repeatable key, in input order. They become
			// arrays after the loop.
			var careInstructionsList = new List<string>();
			var assemblyTime = new AssemblyTimeDimension();
			var specialFeaturesList = new List<string>();
			var awardsWonList = new List<string>();
			var materialTypeFreeList = new List<string>();
			var trayTypeList = new List<string>();

			// Decimal-valued dimensions keep zero as their value until set. The later checks use
			// Value > 0 to decide whether any dimension was actually supplied.
			var baseDepthDimension = new LengthDimension();
			var baseWidthDimension = new LengthDimension();
			var seatBackInteriorHeightDimension = new LengthDimension();
			var seatInteriorWidthDimension = new LengthDimension();
			var rearFacingMinimumWeightDimension = new WeightDimension();
			var shoulderHarnessMinimumHeightDimension = new LengthDimension();
			var rearFacingMaximumWeightDimension = new WeightDimension();
			var shoulderHarnessMaximumHeightDimension = new LengthDimension();
			var maximumAnchoringWeightCapacityDimension = new WeightDimension();
			// These containers hold Value as text. An empty Value after the loop means no positive
			// number was accepted for them.
			var userHipToKneeDistanceDimension = new StringLengthOptionalDimension();
			var userKneeToFootDistanceDimension = new StringLengthOptionalDimension();
			var carrierWeightDimension = new WeightDimension();
			var forwardFacingMaximumWeightDimension = new WeightDimension();
			var forwardFacingMinimumWeightDimension = new WeightDimension();
			var handleHeightDimension = new LengthDimension();
			var seatHeightDimension = new LengthDimension();
			var toysBabySeatLengthDimension = new ToysBabySeatLength();
			var toysBabySeatWidthDimension = new ToysBabySeatWidth();
			var totalTravelDimension = new LengthDimension();
			var toysBabyTireDiameterDimension = new ToysBabyTireDiameter();
			var maximumItemWidthDimension = new LengthDimension();
			var weightRecommendation = new WeightRecommendation();
			var maximumManufacturerWeightRecommendedDimension = new WeightIntegerDimension();
			var minimumManufacturerWeightRecommendedDimension = new WeightIntegerDimension();
			var heightRecommendation = new HeightRecommendation();
			var minimumHeightRecommendedDimension = new LengthDimension();
			var maximumHeightRecommendedDimension = new LengthDimension();
			// The raw theme text is kept apart from the enum value so that, after the loop, the
			// code can tell whether a theme entry arrived at all.
			string variationTheme = null;
			if (spProductDTO != null && spProductDTO.SpPropertyDTOList != null && spProductDTO.SpPropertyDTOList.Count > 0) {
				foreach (var item in spProductDTO.SpPropertyDTOList) {
					var values = item.Value;
					// Entries with an empty value or empty key are skipped, and keys not listed
					// below fall through the switch unused. A repeated scalar key overwrites the
					// earlier value, so the last entry wins. Case labels are matched exactly,
					// including letter case.
					if (!String.IsNullOrEmpty(values) && !String.IsNullOrEmpty(item.Propertykeys)) {
						switch (item.Propertykeys) {
						case "SpecificUsesForProduct":
							toysBaby.SpecificUsesForProduct = values;
							break;
						case "PiecesIncludedInPurchase":
							// Count-like fields keep the original text, but only when it converts
							// to a positive integer. For example, "4" is kept, while "0" or "-2"
							// leaves the member unset.
							if (DataConvert.ToInt(values) > 0)
								toysBaby.PiecesIncludedInPurchase = values;
							break;
						case "SpecificationMet":
							toysBaby.SpecificationMet = values;
							break;
						case "MinimumManufacturerAgeRecommended":
							// The age is stored as text here and converted again after the loop to
							// decide whether the age recommendation is attached.
							if (DataConvert.ToInt(values) > 0)
								ageMinimum.Value = values;
							break;
						case "MinimumManufacturerAgeRecommendedUnitOfMeasure":
							// Setting the unit before the value has arrived is harmless, because
							// the unit is only used if a positive value is later stored.
							ageMinimum.unitOfMeasure = GetAgeRecommendedUnitOfMeasure(values);
							break;
						case "MaximumManufacturerAgeRecommended":
							if (DataConvert.ToInt(values) > 0)
								ageMaximum.Value = values;
							break;
						case "MaximumManufacturerAgeRecommendedUnitOfMeasure":
							ageMaximum.unitOfMeasure = GetAgeRecommendedUnitOfMeasure(values);
							break;
						case "MinimumHeightRecommended":
							// Zero or non-positive heights are stored as given. They are filtered
							// out later by the Value > 0 test on the height recommendation.
							minimumHeightRecommendedDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "MinimumHeightRecommendedUnitOfMeasure":
							minimumHeightRecommendedDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "MaximumHeightRecommended":
							maximumHeightRecommendedDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "MaximumHeightRecommendedUnitOfMeasure":
							maximumHeightRecommendedDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "MaterialType":
							toysBaby.MaterialType = values;
							break;
						case "MaterialComposition":
							toysBaby.MaterialComposition = values;
							break;
						case "EducationalValue":
							toysBaby.EducationalValue = values;
							break;
						// Each CareInstructions entry is appended rather than overwritten, so
						// three entries produce a three-element array.
						case "CareInstructions":
							careInstructionsList.Add(values);
							break;
						case "AssemblyInstructions":
							toysBaby.AssemblyInstructions = values;
							break;
						case "IsAssemblyRequired":
							// The boolean is paired with its Specified flag so that the member is
							// marked as present alongside its value.
							toysBaby.IsAssemblyRequired = DataConvert.ToBoolean(values);
							toysBaby.IsAssemblyRequiredSpecified = true;
							break;
						case "AssemblyTime":
							// Assembly time is stored as text only when it converts to a positive
							// integer, and it is re-checked the same way before being attached.
							if (DataConvert.ToInt(values) > 0)
								assemblyTime.Value = values;
							break;
						case "AssemblyTimeUnitOfMeasure":
							assemblyTime.unitOfMeasure =GetAssemblyTimeUnitOfMeasure(values);
							break;
						case "TargetGender":
							// Gender text is matched without regard to case. Unrecognised text
							// becomes female, and the member is still marked present.
							toysBaby.TargetGender = GetToysBabyTargetGender(values);
							toysBaby.TargetGenderSpecified = true;
							break;
						case "SpecialFeatures":
							specialFeaturesList.Add(values);
							break;
						case "Directions":
							toysBaby.Directions = values;
							break;
						case "Ingredients":
							toysBaby.Ingredients = values;
							break;
						case "AwardsWon":
							awardsWonList.Add(values);
							break;
						case "Lifestyle":
							toysBaby.Lifestyle = values;
							break;
						case "RecommendedUse":
							toysBaby.RecommendedUse = values;
							break;
						case "MaterialTypeFree":
							materialTypeFreeList.Add(values);
							break;
						case "BaseDepth":
							baseDepthDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "BaseDepthUnitOfMeasure":
							baseDepthDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						// The key is matched exactly as written here, with a lowercase t.
						case "Basetype":
							toysBaby.BaseType = values;
							break;
						case "BaseWidth":
							baseWidthDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "BaseWidthUnitOfMeasure":
							baseWidthDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "HarnessType":
							toysBaby.HarnessType = values;
							break;
						case "NumberOfPositions":
							if (DataConvert.ToInt(values) > 0)
								toysBaby.NumberOfPositions = values;
							break;
						case "SeatBackInteriorHeight":
							seatBackInteriorHeightDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "SeatBackInteriorHeightUnitOfMeasure":
							seatBackInteriorHeightDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "SeatInteriorWidth":
							seatInteriorWidthDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "SeatInteriorWidthUnitOfMeasure":
							seatInteriorWidthDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "RearFacingMinimumWeight":
							rearFacingMinimumWeightDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "RearFacingMinimumWeightUnitOfMeasure":
							rearFacingMinimumWeightDimension.unitOfMeasure = GetWeightUnitOfMeasure(values);
							break;
						// Case order does not matter, because each case only writes its own local
						// object.
						case "RearFacingMaximumWeightUnitOfMeasure":
							rearFacingMaximumWeightDimension.unitOfMeasure = GetWeightUnitOfMeasure(values);
							break;
						case "RearFacingMaximumWeight":
							rearFacingMaximumWeightDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "ShoulderHarnessMinimumHeight":
							shoulderHarnessMinimumHeightDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "ShoulderHarnessMinimumHeightUnitOfMeasure":
							shoulderHarnessMinimumHeightDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "ShoulderHarnessMaximumHeight":
							shoulderHarnessMaximumHeightDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "ShoulderHarnessMaximumHeightUnitOfMeasure":
							shoulderHarnessMaximumHeightDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "MaximumAnchoringWeightCapacity":
							maximumAnchoringWeightCapacityDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "MaximumAnchoringWeightCapacityUnitOfMeasure":
							maximumAnchoringWeightCapacityDimension.unitOfMeasure = GetWeightUnitOfMeasure(values);
							break;
						case "UserHipToKneeDistance":
							// This string-valued dimension accepts text that converts to a
							// positive decimal and keeps the text unchanged. For example, "12.5"
							// is stored as "12.5", while "0" is not stored.
							if (DataConvert.ToDecimal(values) > 0)
								userHipToKneeDistanceDimension.Value = values;
							break;
						case "UserHipToKneeDistanceUnitOfMeasure":
							userHipToKneeDistanceDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "UserKneeToFootDistance":
							if (DataConvert.ToDecimal(values) > 0)
								userKneeToFootDistanceDimension.Value = values;
							break;
						case "UserKneeToFootDistanceUnitOfMeasure":
							userKneeToFootDistanceDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "CarrierWeight":
							carrierWeightDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "CarrierWeightUnitOfMeasure":
							carrierWeightDimension.unitOfMeasure = GetWeightUnitOfMeasure(values);
							break;
						case "Orientation":
							toysBaby.Orientation = values;
							break;
						case "ForwardFacingMaximumWeight":
							forwardFacingMaximumWeightDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "ForwardFacingMaximumWeightUnitOfMeasure":
							forwardFacingMaximumWeightDimension.unitOfMeasure = GetWeightUnitOfMeasure(values);
							break;
						case "ForwardFacingMinimumWeight":
							forwardFacingMinimumWeightDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "ForwardFacingMinimumWeightUnitOfMeasure":
							forwardFacingMinimumWeightDimension.unitOfMeasure = GetWeightUnitOfMeasure(values);
							break;
						case "HandleHeight":
							handleHeightDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "HandleHeightUnitOfMeasure":
							handleHeightDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "SeatHeight":
							seatHeightDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "SeatHeightUnitOfMeasure":
							seatHeightDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "SeatLength":
							// Seat length and width follow the same rule: the text is stored only
							// when it converts to a positive decimal, and the dimension is
							// attached later only if that text is non-empty.
							if (DataConvert.ToDecimal(values) > 0)
								toysBabySeatLengthDimension.Value = values;
							break;
						case "SeatLengthUnitOfMeasure":
							toysBabySeatLengthDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "SeatWidth":
							if (DataConvert.ToDecimal(values) > 0)
								toysBabySeatWidthDimension.Value = values;
							break;
						case "SeatWidthUnitOfMeasure":
							toysBabySeatWidthDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "InstallationType":
							toysBaby.InstallationType = values;
							break;
						case "BrakeStyle":
							toysBaby.BrakeStyle = values;
							break;
						case "TrayType":
							trayTypeList.Add(values);
							break;
						case "TotalTravel":
							totalTravelDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "TotalTravelUnitOfMeasure":
							totalTravelDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "SuspensionType":
							toysBaby.SuspensionType = values;
							break;
						case "CompatibilityOptions":
							toysBaby.CompatibilityOptions = values;
							break;
						case "CompatibleDevices":
							toysBaby.CompatibleDevices = values;
							break;
						case "SeatingCapacity":
							if (DataConvert.ToInt(values) > 0)
								toysBaby.SeatingCapacity = values;
							break;
						case "FoldedSize":
							toysBaby.FoldedSize = values;
							break;
						case "Wheels":
							toysBaby.Wheels = values;
							break;
						case "TireMaterial":
							toysBaby.TireMaterial = values;
							break;
						case "TireDiameter":
							if (DataConvert.ToDecimal(values) > 0)
								toysBabyTireDiameterDimension.Value = values;
							break;
						case "TireDiameterUnitOfMeasure":
							toysBabyTireDiameterDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "MaximumItemWidth":
							maximumItemWidthDimension.Value = DataConvert.ToDecimal(values);
							break;
						case "MaximumItemWidthUnitOfMeasure":
							maximumItemWidthDimension.unitOfMeasure = GetLengthUnitOfMeasure(values);
							break;
						case "StyleName":
							toysBaby.StyleName = values;
							break;
						case "NumberOfHeightPositions":
							if (DataConvert.ToInt(values) > 0)
								toysBaby.NumberOfHeightPositions = values;
							break;
						case "HardwareVisibility":
							toysBaby.HardwareVisibility = values;
							break;
						case "IsPortable":
							toysBaby.IsPortable = DataConvert.ToBoolean(values);
							toysBaby.IsPortableSpecified = true;
							break;
						case "FurnitureFinish":
							toysBaby.FurnitureFinish = values;
							break;
						case "RailType":
							toysBaby.RailType = values;
							break;
						case "MinimumManufacturerWeightRecommended":
							// Weight recommendations use an integer test. Text that converts to
							// zero or less leaves the value unset, and the attach step later skips
							// it.
							if (DataConvert.ToInt(values) > 0)
								minimumManufacturerWeightRecommendedDimension.Value = values;
							break;
						case "MinimumManufacturerWeightRecommendedUnitOfMeasure":
							minimumManufacturerWeightRecommendedDimension.unitOfMeasure = GetWeightUnitOfMeasure(values);
							break;
						case "MaximumManufacturerWeightRecommended":
							if (DataConvert.ToInt(values) > 0)
								maximumManufacturerWeightRecommendedDimension.Value = values;
							break;
						case "MaximumManufacturerWeightRecommendedUnitOfMeasure":
							maximumManufacturerWeightRecommendedDimension.unitOfMeasure = GetWeightUnitOfMeasure(values);
							break;
						case "NumberOfPieces":
							if (DataConvert.ToInt(values) > 0)
								toysBaby.NumberOfPieces = values;
							break;
						case "NumberOfPlayers":
							if (DataConvert.ToInt(values) > 0)
								toysBaby.NumberOfPlayers = values;
							break;
						case "RegionOfOrigin":
							toysBaby.RegionOfOrigin = values;
							break;
						case "IncludesRemote":
							toysBaby.IncludesRemote = DataConvert.ToBoolean(values);
							toysBaby.IncludesRemoteSpecified = true;
							break;
						case "NumberOfFrequencyChannels":
							if (DataConvert.ToInt(values) > 0)
								toysBaby.NumberOfFrequencyChannels = values;
							break;
						case "FrequencyBandsSupported":
							toysBaby.FrequencyBandsSupported = values;
							break;
						case "EngineType":
							toysBaby.EngineType = values;
							break;
						case "Language":
							// Every Language entry maps to the same enum member, whatever its
							// text.
							toysBaby.Language =GetLanguageStringType(values);
							break;
						case "SubjectCharacter":
							toysBaby.SubjectCharacter = values;
							break;
						case "Subject":
							toysBaby.Subject = values;
							break;
						case "Scale":
							toysBaby.Scale = values;
							break;
						case "RailGauge":
							toysBaby.RailGauge = values;
							break;
						case "RemoteControlTechnology":
							toysBaby.RemoteControlTechnology = values;
							break;
						case "IdentityPackageType":
							// Unrecognised package text falls back to bulk, and the member is
							// marked present either way.
							toysBaby.IdentityPackageType = GetToysBabyIdentityPackageType(values);
							toysBaby.IdentityPackageTypeSpecified = true;
							break;
						case "NumberOfControlChannels":
							if (DataConvert.ToInt(values) > 0)
								toysBaby.NumberOfControlChannels = values;
							break;
						case "VariationTheme":
							// Both the raw theme text and its enum form are recorded. An unmatched
							// theme maps to Color.
							variationTheme = values;
							toysBabyVariationData.VariationTheme = GetToysBabyVariationDataVariationTheme(values);
							toysBabyVariationData.VariationThemeSpecified = true;
							break;
						}
					}

				}

				// ProductType is set only on this path, so a DTO without properties never receives
				// one.
				if (!String.IsNullOrEmpty(keys)) {
					toysBaby.ProductType = GetToysBabyProductType(keys);
				}
				// The origin and warnings come from the DTO itself, not from the property list,
				// and are trimmed of surrounding whitespace.
				if (!String.IsNullOrEmpty(spProductDTO.CountryOfOrigion)) {
					toysBaby.CountryOfOrigin = spProductDTO.CountryOfOrigion.Trim();
				}
				if (!String.IsNullOrEmpty(spProductDTO.Warnings)) {
					toysBaby.Warnings = spProductDTO.Warnings.Trim();
				}
			}

			// The wrapper is attached when either bound is positive, and each bound is added only
			// if it is positive. For example, a minimum of 80 CM with no maximum yields a
			// recommendation that holds only the minimum.
			if (minimumHeightRecommendedDimension.Value > 0 || maximumHeightRecommendedDimension.Value > 0) {
				if (minimumHeightRecommendedDimension.Value > 0)
					heightRecommendation.MinimumHeightRecommended = minimumHeightRecommendedDimension;
				if (maximumHeightRecommendedDimension.Value > 0)
					heightRecommendation.MaximumHeightRecommended = maximumHeightRecommendedDimension;
				toysBaby.HeightRecommendation = heightRecommendation;
			}
			// The age text is converted again so that only positive ages are attached. If neither
			// bound qualifies, AgeRecommendation stays unset.
			if (DataConvert.ToInt(ageMinimum.Value) > 0) {
				ageRecommendation.MinimumManufacturerAgeRecommended = ageMinimum;
			}
			if (DataConvert.ToInt(ageMaximum.Value) > 0) {
				ageRecommendation.MaximumManufacturerAgeRecommended = ageMaximum;
			}
			if (DataConvert.ToInt(ageMinimum.Value) > 0 || DataConvert.ToInt(ageMaximum.Value) > 0) {
				toysBaby.AgeRecommendation = ageRecommendation;
			}

			// The weight recommendation uses the same pattern as age: each positive bound is
			// attached, and the wrapper is set when either bound is positive.
			if (DataConvert.ToInt(minimumManufacturerWeightRecommendedDimension.Value) > 0) {
				weightRecommendation.MinimumManufacturerWeightRecommended = minimumManufacturerWeightRecommendedDimension;
			}
			if (DataConvert.ToInt(maximumManufacturerWeightRecommendedDimension.Value) > 0) {
				weightRecommendation.MaximumManufacturerWeightRecommended = maximumManufacturerWeightRecommendedDimension;
			}

			if (DataConvert.ToInt(minimumManufacturerWeightRecommendedDimension.Value) > 0 || DataConvert.ToInt(maximumManufacturerWeightRecommendedDimension.Value) > 0) {
				toysBaby.WeightRecommendation = weightRecommendation;
			}

			// Collected lists become arrays only when non-empty. When a key never appeared, the
			// member stays unset rather than becoming an empty array.
			if (careInstructionsList.Count > 0) {
				var careInstructionsListValue = new string[careInstructionsList.Count];
				careInstructionsList.CopyTo(careInstructionsListValue);
				toysBaby.CareInstructions = careInstructionsListValue;

			}
			if (specialFeaturesList.Count > 0) {
				var specialFeatureValue = new string[specialFeaturesList.Count];
				specialFeaturesList.CopyTo(specialFeatureValue);
				toysBaby.SpecialFeatures = specialFeatureValue;
			}
			if (awardsWonList.Count > 0) {
				var awardsWonValue = new string[awardsWonList.Count];
				awardsWonList.CopyTo(awardsWonValue);
				toysBaby.AwardsWon = awardsWonValue;
			}
			if (materialTypeFreeList.Count > 0) {
				var materialTypeFreeValue = new string [materialTypeFreeList.Count];
				materialTypeFreeList.CopyTo(materialTypeFreeValue);
				toysBaby.MaterialTypeFree = materialTypeFreeValue;
			}

			// A dimension is attached only when its value is positive. A unit entry that arrived
			// without a positive value is therefore dropped with its container.
			if (baseDepthDimension.Value > 0) {
				toysBaby.BaseDepth = baseDepthDimension;
			}
			if (baseWidthDimension.Value > 0) {
				toysBaby.BaseWidth = baseWidthDimension;
			}
			if (seatBackInteriorHeightDimension.Value > 0) {
				toysBaby.SeatBackInteriorHeight = seatBackInteriorHeightDimension;
			}
			if (seatInteriorWidthDimension.Value > 0) {
				toysBaby.SeatInteriorWidth = seatInteriorWidthDimension;
			}

			// rearFacingWeight is shared by both branches, so either bound alone, or both
			// together, end up in the same object assigned to toysBaby.
			if (rearFacingMinimumWeightDimension.Value > 0) {
				rearFacingWeight.RearFacingMinimumWeight = rearFacingMinimumWeightDimension;
				toysBaby.RearFacingWeight = rearFacingWeight;
			}
			if (rearFacingMaximumWeightDimension.Value > 0) {
				rearFacingWeight.RearFacingMaximumWeight = rearFacingMaximumWeightDimension;
				toysBaby.RearFacingWeight = rearFacingWeight;
			}
			// The shoulder harness pair follows the same shared-container pattern as rear-facing
			// weight.
			if (shoulderHarnessMinimumHeightDimension.Value > 0) {
				shoulderHarnessHeight.ShoulderHarnessMinimumHeight = shoulderHarnessMinimumHeightDimension;
				toysBaby.ShoulderHarnessHeight = shoulderHarnessHeight;
			}
			if (shoulderHarnessMaximumHeightDimension.Value > 0) {
				shoulderHarnessHeight.ShoulderHarnessMaximumHeight = shoulderHarnessMaximumHeightDimension;
				toysBaby.ShoulderHarnessHeight = shoulderHarnessHeight;
			}
			if (maximumAnchoringWeightCapacityDimension.Value > 0) {
				toysBaby.MaximumAnchoringWeightCapacity = maximumAnchoringWeightCapacityDimension;
			}
			// A non-empty Value here means the loop accepted a positive number. The unit is marked
			// present even if no unit entry arrived, in which case it holds the enum's default
			// member.
			if (!String.IsNullOrEmpty(userHipToKneeDistanceDimension.Value)) {
				userHipToKneeDistanceDimension.unitOfMeasureSpecified = true;
				toysBaby.UserHipToKneeDistance = userHipToKneeDistanceDimension;
			}
			if (!String.IsNullOrEmpty(userKneeToFootDistanceDimension.Value)) {
				userKneeToFootDistanceDimension.unitOfMeasureSpecified = true;
				toysBaby.UserKneeToFootDistance = userKneeToFootDistanceDimension;
			}
			if (carrierWeightDimension.Value > 0) {
				toysBaby.CarrierWeight = carrierWeightDimension;
			}
			// Forward-facing bounds share one container, as rear-facing weight does, and each
			// positive bound is added independently.
			if (forwardFacingMaximumWeightDimension.Value > 0) {
				forwardFacingWeight.ForwardFacingMaximumWeight = forwardFacingMaximumWeightDimension;
				toysBaby.ForwardFacingWeight = forwardFacingWeight;
			}
			if (forwardFacingMinimumWeightDimension.Value > 0) {
				forwardFacingWeight.ForwardFacingMinimumWeight = forwardFacingMinimumWeightDimension;
				toysBaby.ForwardFacingWeight = forwardFacingWeight;
			}
			if (handleHeightDimension.Value > 0) {
				toysBaby.HandleHeight = handleHeightDimension;
			}
			if (seatHeightDimension.Value > 0) {
				toysBaby.SeatHeight = seatHeightDimension;
			}
			// Seat length and width mark their unit as present whenever a value was accepted, as
			// the hip-to-knee distances do.
			if (!String.IsNullOrEmpty(toysBabySeatLengthDimension.Value)) {
				toysBabySeatLengthDimension.unitOfMeasureSpecified = true;
				toysBaby.SeatLength = toysBabySeatLengthDimension;
			}
			if (!String.IsNullOrEmpty(toysBabySeatWidthDimension.Value)) {
				toysBabySeatWidthDimension.unitOfMeasureSpecified = true;
				toysBaby.SeatWidth = toysBabySeatWidthDimension;
			}
			if (trayTypeList.Count > 0) {
				var trayTypeValue = new string[trayTypeList.Count];
				trayTypeList.CopyTo(trayTypeValue);
				toysBaby.TrayType = trayTypeValue;
			}
			if (totalTravelDimension.Value > 0) {
				toysBaby.TotalTravel = totalTravelDimension;
			}
			// The tire diameter is attached whenever text was accepted in the loop. Its unit is
			// whatever the unit entry set, or the default if none arrived.
			if (!String.IsNullOrEmpty(toysBabyTireDiameterDimension.Value)) {
				toysBaby.TireDiameter = toysBabyTireDiameterDimension;
			}
			if (maximumItemWidthDimension.Value > 0) {
				toysBaby.MaximumItemWidth = maximumItemWidthDimension;
			}
			// Assembly time is attached only when its stored text converts to a positive integer.
			if (DataConvert.ToInt(assemblyTime.Value) > 0) {
				toysBaby.AssemblyTime = assemblyTime;
			}
			// A theme entry marks this item as a parent in its variation family.
			if (!String.IsNullOrEmpty(variationTheme)) {
				toysBabyVariationData.Parentage = ToysBabyVariationDataParentage.parent;
				toysBabyVariationData.VariationThemeSpecified = true;
				toysBaby.VariationData = toysBabyVariationData;
			}
			// When sell-property text is present and parses to a list, those values are written
			// onto toysBaby and the item is marked as a child. Because this step runs after the
			// parent step, child wins when both a theme and sell properties are given. If no theme
			// entry arrived, the theme is still marked present and holds its enum default.
			if (spProductDTO != null && !String.IsNullOrEmpty(spProductDTO.Sellproinfos)) {
				var propertySetValueHelper = new PropertySetValueHelper();
				var sellPropertyList = GetSellProertyList(spProductDTO.Sellproinfos);
				if (sellPropertyList != null) {
					propertySetValueHelper.SetValues(toysBaby, sellPropertyList);
					toysBabyVariationData.Parentage = ToysBabyVariationDataParentage.child;
					toysBabyVariationData.VariationThemeSpecified = true;
					toysBaby.VariationData = toysBabyVariationData;
				}
			}

			// The populated object is returned as object, to match the BaseTrans override
			// signature.
			return toysBaby;
		}
		/// <summary>
		/// Matches the exact lowercase package names. Any other text returns bulk.
		/// </summary>
		private ToysBabyIdentityPackageType GetToysBabyIdentityPackageType(string values) {
			switch (values) {
				case "bulk":
					return ToysBabyIdentityPackageType.bulk;
				case "frustration_free":
					return ToysBabyIdentityPackageType.frustration_free;
				case "traditional":
					return ToysBabyIdentityPackageType.traditional;
			}
			return ToysBabyIdentityPackageType.bulk;
		}
		/// <summary>
		/// Returns Chinese for every input, whether or not it matches the one case.
		/// </summary>
		private LanguageStringType GetLanguageStringType(string values) {
			switch (values) {
				case "Chinese":
					return LanguageStringType.Chinese;
			}
			return LanguageStringType.Chinese;
		}
		/// <summary>
		/// Matches the exact category names passed as keys. Anything else returns BabyProducts.
		/// </summary>
		private ToysBabyProductType GetToysBabyProductType(string keys) {
			switch (keys) {
				case "BabyProducts":
					return ToysBabyProductType.BabyProducts;
				case "ToysAndGames":
					return ToysBabyProductType.ToysAndGames;
			}
			return ToysBabyProductType.BabyProducts;
		}
		/// <summary>
		/// Matches theme names exactly, with case sensitivity. Unmatched text, such as "color",
		/// returns Color.
		/// </summary>
		private ToysBabyVariationDataVariationTheme GetToysBabyVariationDataVariationTheme(string values) {
			switch (values) {
				case "Color":
					return ToysBabyVariationDataVariationTheme.Color;
				case "Size":
					return ToysBabyVariationDataVariationTheme.Size;
				case "SizeColor":
					return ToysBabyVariationDataVariationTheme.SizeColor;
			}
			return ToysBabyVariationDataVariationTheme.Color;

		}

		/// <summary>
		/// The input is upper-cased first, so "kg", "Kg" and "KG" all map to KG. Unknown units
		/// return GR. Callers pass only non-empty text, because the loop skips empty values.
		/// </summary>
		private WeightUnitOfMeasure GetWeightUnitOfMeasure(string values) {
			switch (values.ToUpper()) {
				case "GR":
					return WeightUnitOfMeasure.GR;
				case "KG":
					return WeightUnitOfMeasure.KG;
				case "LB":
					return WeightUnitOfMeasure.LB;
				case "MG":
					return WeightUnitOfMeasure.MG;
				case "OZ":
					return WeightUnitOfMeasure.OZ;
			}
			return WeightUnitOfMeasure.GR;
		}
		/// <summary>
		/// Upper-casing makes "m" map to M and "mm" map to MM. Anything unmatched, including
		/// "inch", returns CM.
		/// </summary>
		private LengthUnitOfMeasure GetLengthUnitOfMeasure(string values) {
			switch (values.ToUpper()) {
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
		/// The input is lower-cased first, so "Male" maps to male. Unmatched text returns female.
		/// </summary>
		private ToysBabyTargetGender GetToysBabyTargetGender(string values) {
			switch (values.ToLower()) {
				case "female":
					return ToysBabyTargetGender.female;
				case "male":
					return ToysBabyTargetGender.male;
				case "unisex":
					return ToysBabyTargetGender.unisex;
			}
			return ToysBabyTargetGender.female;

		}
		/// <summary>
		/// The input is lower-cased before matching, so "Hours" maps to hours. Singular forms such
		/// as "hour" do not match and return days.
		/// </summary>
		private AssemblyTimeUnitOfMeasure GetAssemblyTimeUnitOfMeasure(string values) {
			switch (values.ToLower()) {
				case "days":
					return AssemblyTimeUnitOfMeasure.days;
				case "hours":
					return AssemblyTimeUnitOfMeasure.hours;
				case "minutes":
					return AssemblyTimeUnitOfMeasure.minutes;
				case "months":
					return AssemblyTimeUnitOfMeasure.months;
				case "weeks":
					return AssemblyTimeUnitOfMeasure.weeks;
				case "years":
					return AssemblyTimeUnitOfMeasure.years;
			}
			return AssemblyTimeUnitOfMeasure.days;

		}
		/// <summary>
		/// Only "months" and "years" are recognised, without regard to case. Any other text, such
		/// as "weeks", returns months.
		/// </summary>
		private AgeRecommendedUnitOfMeasure GetAgeRecommendedUnitOfMeasure(string values) {
			switch (values.ToLower()) {
				case "months":
					return AgeRecommendedUnitOfMeasure.months;
				case "years":
					return AgeRecommendedUnitOfMeasure.years;
			}
			return AgeRecommendedUnitOfMeasure.months;

		}
	}
}
