/*
 * Converts attribute strings from the CE product platform into members of the AmazonSDK.Request
 * enumerations, with one private method for each enumeration in this part of the partial CETrans
 * class. Each method is a single switch. A recognized string returns its matching member, and
 * anything else returns a fixed fallback member, so no input is rejected and an unrecognized value
 * looks the same as a real one. Most methods compare the exact string, so case matters and null
 * quietly takes the fallback. The length, memory-size and frequency methods uppercase the input
 * first: they ignore case but throw on null. The methods share no state and can be called in any
 * order.
 */
using System;

namespace AmazonSDK.Biz
{
	/// <summary>
	/// CE商品运营平台TO Amazon
	/// </summary>
    public partial class CETrans:BaseTrans
    {
        #region 枚举类型变换

        /// <summary>
        /// Maps a resolution unit by exact, case-sensitive match: "megapixels" gives MP and
        /// "pixels" gives pixels. The input names the full word while the megapixel member is the
        /// short MP, so callers must pass "megapixels", not "MP".
        /// </summary>
        private AmazonSDK.Request.PixelUnitOfMeasure GetPixelUnitOfMeasure (string values)
        {
            // A C# switch on a null string matches no case label, so null reaches default here
            // instead of throwing; the same holds for every method in this file that switches on
            // the raw string.
            switch (values) {
                case "megapixels":
                    return AmazonSDK.Request.PixelUnitOfMeasure.MP;
                case "pixels":
                    return AmazonSDK.Request.PixelUnitOfMeasure.pixels;
                default:
                    // Any other input, such as "Pixels", "px", an empty string or null, yields MP,
                    // the same result as "megapixels", so a bad unit silently becomes megapixels.
                    return AmazonSDK.Request.PixelUnitOfMeasure.MP;
            }
        }

        /// <summary>
        /// Maps an energy unit by exact match on four spellings, whose case differs by unit: "BTU"
        /// is uppercase while "joules", "kilojoules" and "watts" are lowercase.
        /// </summary>
        private AmazonSDK.Request.EnergyUnitOfMeasure GetEnergyUnitOfMeasure (string values)
        {
            switch (values) {
                case "BTU":
                    return AmazonSDK.Request.EnergyUnitOfMeasure.BTU;
                case "joules":
                    return AmazonSDK.Request.EnergyUnitOfMeasure.joules;
                case "kilojoules":
                    return AmazonSDK.Request.EnergyUnitOfMeasure.kilojoules;
                case "watts":
                    return AmazonSDK.Request.EnergyUnitOfMeasure.watts;
                default:
                    // Unmatched input falls back to joules, not BTU. For example "btu" does not
                    // equal "BTU", so it comes out as joules; "Watts" likewise becomes joules.
                    return AmazonSDK.Request.EnergyUnitOfMeasure.joules;
            }
        }

        /// <summary>
        /// Maps a Blu-ray region string; only the three lowercase forms "region_a", "region_b" and
        /// "region_c" are recognized.
        /// </summary>
        private AmazonSDK.Request.BluRayRegionType GetBluRayRegionType (string values)
        {
            switch (values) {
                case "region_a":
                    return AmazonSDK.Request.BluRayRegionType.region_a;
                case "region_b":
                    return AmazonSDK.Request.BluRayRegionType.region_b;
                case "region_c":
                    return AmazonSDK.Request.BluRayRegionType.region_c;
                default:
                    // Anything else, including "A", "Region_B" or null, is treated as region_a,
                    // the same result as the first case.
                    return AmazonSDK.Request.BluRayRegionType.region_a;
            }
        }

        /// <summary>
        /// Maps a 3D technology string by exact match; the input spellings are identical to the
        /// member names, underscores included (for example "auto_stereoscopic").
        /// </summary>
        private AmazonSDK.Request.ThreeDTechnologyValues GetThreeDTechnologyValues (string values)
        {
            switch (values) {
                case "active":
                    return AmazonSDK.Request.ThreeDTechnologyValues.active;
                case "anaglyphic":
                    return AmazonSDK.Request.ThreeDTechnologyValues.anaglyphic;
                case "auto_stereoscopic":
                    return AmazonSDK.Request.ThreeDTechnologyValues.auto_stereoscopic;
                case "passive":
                    return AmazonSDK.Request.ThreeDTechnologyValues.passive;
                default:
                    // Unrecognized or null input falls back to active, so a product with no 3D
                    // value given still comes out as active here.
                    return AmazonSDK.Request.ThreeDTechnologyValues.active;
            }
        }

        /// <summary>
        /// Maps a water-resistance level by exact match on three lowercase strings.
        /// </summary>
        private AmazonSDK.Request.WaterResistantType GetWaterResistantType (string values)
        {
            switch (values) {
                case "not_water_resistant":
                    return AmazonSDK.Request.WaterResistantType.not_water_resistant;
                case "water_resistant":
                    return AmazonSDK.Request.WaterResistantType.water_resistant;
                case "waterproof":
                    return AmazonSDK.Request.WaterResistantType.waterproof;
                default:
                    // The fallback is not_water_resistant, so a misspelt "Waterproof" (capital W)
                    // is reported as not water resistant rather than as waterproof.
                    return AmazonSDK.Request.WaterResistantType.not_water_resistant;
            }
        }

        /// <summary>
        /// Maps a weight unit by exact match on uppercase codes only; this method does not
        /// uppercase its input, unlike the length, memory and frequency methods.
        /// </summary>
        private AmazonSDK.Request.WeightUnitOfMeasure GetWeightUnitOfMeasure (string values)
        {
            switch (values) {
                case "GR":
                    return AmazonSDK.Request.WeightUnitOfMeasure.GR;
                case "KG":
                    return AmazonSDK.Request.WeightUnitOfMeasure.KG;
                case "LB":
                    return AmazonSDK.Request.WeightUnitOfMeasure.LB;
                case "MG":
                    return AmazonSDK.Request.WeightUnitOfMeasure.MG;
                case "OZ":
                    return AmazonSDK.Request.WeightUnitOfMeasure.OZ;
                default:
                    // The fallback is KG. Traced: "kg" fails the "KG" case and lands here, giving
                    // KG anyway; "lb" fails "LB" and also gives KG, so a pound value would be sent
                    // as kilograms.
                    return AmazonSDK.Request.WeightUnitOfMeasure.KG;
            }
        }

        /// <summary>
        /// Maps a power plug type by exact match on seventeen lowercase strings, each spelled
        /// exactly like its member name.
        /// </summary>
        private AmazonSDK.Request.PowerPlugType GetPowerPlugType (string values)
        {
            switch (values) {
                case "type_a_2pin_jp":
                    return AmazonSDK.Request.PowerPlugType.type_a_2pin_jp;
                case "type_a_2pin_na":
                    return AmazonSDK.Request.PowerPlugType.type_a_2pin_na;
                case "type_b_3pin_jp":
                    return AmazonSDK.Request.PowerPlugType.type_b_3pin_jp;
                case "type_b_3pin_na":
                    return AmazonSDK.Request.PowerPlugType.type_b_3pin_na;
                case "type_c_2pin_eu":
                    return AmazonSDK.Request.PowerPlugType.type_c_2pin_eu;
                case "type_d_3pin_in":
                    return AmazonSDK.Request.PowerPlugType.type_d_3pin_in;
                case "type_e_2pin_fr":
                    return AmazonSDK.Request.PowerPlugType.type_e_2pin_fr;
                case "type_ef_2pin_eu":
                    return AmazonSDK.Request.PowerPlugType.type_ef_2pin_eu;
                case "type_f_2pin_de":
                    return AmazonSDK.Request.PowerPlugType.type_f_2pin_de;
                case "type_g_3pin_uk":
                    return AmazonSDK.Request.PowerPlugType.type_g_3pin_uk;
                case "type_h_3pin_il":
                    return AmazonSDK.Request.PowerPlugType.type_h_3pin_il;
                case "type_i_3pin_au":
                    return AmazonSDK.Request.PowerPlugType.type_i_3pin_au;
                case "type_j_3pin_ch":
                    return AmazonSDK.Request.PowerPlugType.type_j_3pin_ch;
                case "type_k_3pin_dk":
                    return AmazonSDK.Request.PowerPlugType.type_k_3pin_dk;
                case "type_l_3pin_it":
                    return AmazonSDK.Request.PowerPlugType.type_l_3pin_it;
                case "type_m_3pin_za":
                    return AmazonSDK.Request.PowerPlugType.type_m_3pin_za;
                case "type_n_3pin_br":
                    return AmazonSDK.Request.PowerPlugType.type_n_3pin_br;
                default:
                    // Unmatched input falls back to type_a_2pin_jp, the first listed case, so a
                    // missing or misspelt plug value comes out as that plug type.
                    return AmazonSDK.Request.PowerPlugType.type_a_2pin_jp;
            }
        }

        /// <summary>
        /// Maps a variation theme; the strings are PascalCase and compared exactly, so "SizeColor"
        /// matches but "sizecolor" or "Size-Color" do not.
        /// </summary>
        private AmazonSDK.Request.ConsumerElectronicsVariationDataVariationTheme GetConsumerElectronicsVariationDataVariationTheme (string values)
        {
            switch (values) {
                case "Color":
                    return AmazonSDK.Request.ConsumerElectronicsVariationDataVariationTheme.Color;
                case "Scent":
                    return AmazonSDK.Request.ConsumerElectronicsVariationDataVariationTheme.Scent;
                case "Size":
                    return AmazonSDK.Request.ConsumerElectronicsVariationDataVariationTheme.Size;
                case "SizeColor":
                    return AmazonSDK.Request.ConsumerElectronicsVariationDataVariationTheme.SizeColor;
                case "SizeScent":
                    return AmazonSDK.Request.ConsumerElectronicsVariationDataVariationTheme.SizeScent;
                default:
                    // Unmatched themes, including null, become Color. For example "ColorSize"
                    // (reversed order) is not listed and returns Color, not SizeColor.
                    return AmazonSDK.Request.ConsumerElectronicsVariationDataVariationTheme.Color;
            }
        }

        /// <summary>
        /// Maps an aspect ratio given as ratio text such as "1.78:1" to the enum members named
        /// ItemNNNN; the dots and colon must be present exactly as written.
        /// </summary>
        private AmazonSDK.Request.AspectRatio GetAspectRatio (string values)
        {
            // Only three ratio strings are recognized; the comparison is exact, so "1.78 : 1" with
            // spaces does not match.
            switch (values) {
                case "1.33:1":
                    return AmazonSDK.Request.AspectRatio.Item1331;
                case "1.66:1":
                    return AmazonSDK.Request.AspectRatio.Item1661;
                case "1.78:1":
                    return AmazonSDK.Request.AspectRatio.Item1781;
                default:
                    // The fallback is Item1661 rather than the first case. Traced: "1.85:1"
                    // matches none of the three labels and returns Item1661, the same as "1.66:1".
                    return AmazonSDK.Request.AspectRatio.Item1661;
            }
        }

        /// <summary>
        /// Maps a length unit case-insensitively by uppercasing the input before comparing it
        /// against the uppercase labels.
        /// </summary>
        private AmazonSDK.Request.LengthUnitOfMeasure GetLengthUnitOfMeasure (string values)
        {
            // ToUpper is called on the input before the switch, so a null argument throws
            // NullReferenceException here instead of reaching default. Example: "cm" becomes "CM"
            // and returns CM.
            switch (values.ToUpper ()) {
                case "CM":
                    return AmazonSDK.Request.LengthUnitOfMeasure.CM;
                case "FT":
                    return AmazonSDK.Request.LengthUnitOfMeasure.FT;
                case "IN":
                    return AmazonSDK.Request.LengthUnitOfMeasure.IN;
                case "M":
                    return AmazonSDK.Request.LengthUnitOfMeasure.M;
                case "MM":
                    return AmazonSDK.Request.LengthUnitOfMeasure.MM;
                default:
                    // Unmatched units fall back to M (metres). Traced: "km" becomes "KM", matches
                    // nothing and returns M; an empty string stays empty and also returns M.
                    return AmazonSDK.Request.LengthUnitOfMeasure.M;
            }
        }

        /// <summary>
        /// Maps a memory-size unit case-insensitively; the uppercased input is compared against
        /// nine labels.
        /// </summary>
        private AmazonSDK.Request.MemorySizeUnitOfMeasure GetMemorySizeUnitOfMeasure (string values)
        {
            // Uppercasing lets "bytes" match the "BYTES" label while the member returned is the
            // lowercase bytes; "Gb" becomes "GB" and returns GB. Null throws at ToUpper.
            switch (values.ToUpper ()) {
                case "BYTES":
                    return AmazonSDK.Request.MemorySizeUnitOfMeasure.bytes;
                case "GB":
                    return AmazonSDK.Request.MemorySizeUnitOfMeasure.GB;
                case "GO":
                    return AmazonSDK.Request.MemorySizeUnitOfMeasure.GO;
                case "KB":
                    return AmazonSDK.Request.MemorySizeUnitOfMeasure.KB;
                case "KO":
                    return AmazonSDK.Request.MemorySizeUnitOfMeasure.KO;
                case "MB":
                    return AmazonSDK.Request.MemorySizeUnitOfMeasure.MB;
                case "MO":
                    return AmazonSDK.Request.MemorySizeUnitOfMeasure.MO;
                case "TB":
                    return AmazonSDK.Request.MemorySizeUnitOfMeasure.TB;
                case "TO":
                    return AmazonSDK.Request.MemorySizeUnitOfMeasure.TO;
                default:
                    // Unmatched input falls back to bytes, so "kib" (uppercased to "KIB") returns
                    // bytes, not KB.
                    return AmazonSDK.Request.MemorySizeUnitOfMeasure.bytes;
            }
        }

        /// <summary>
        /// Maps a frequency unit case-insensitively; labels are fully uppercase while the returned
        /// members keep mixed case.
        /// </summary>
        private AmazonSDK.Request.FrequencyUnitOfMeasure GetFrequencyUnitOfMeasure (string values)
        {
            // Traced: "ghz" and "GHz" both uppercase to "GHZ" and return GHz; "mhz" becomes "MHZ"
            // and returns MHz. Null input throws at ToUpper.
            switch (values.ToUpper ()) {
                case "GHZ":
                    return AmazonSDK.Request.FrequencyUnitOfMeasure.GHz;
                case "HZ":
                    return AmazonSDK.Request.FrequencyUnitOfMeasure.Hz;
                case "KHZ":
                    return AmazonSDK.Request.FrequencyUnitOfMeasure.KHz;
                case "MHZ":
                    return AmazonSDK.Request.FrequencyUnitOfMeasure.MHz;
                default:
                    // Unmatched input, for example "THz", which becomes "THZ", falls back to Hz.
                    return AmazonSDK.Request.FrequencyUnitOfMeasure.Hz;
            }
        }

        /// <summary>
        /// Maps a processor type by exact, case-sensitive match. Labels mix lowercase and
        /// capitalised forms, such as "athlon_64" beside "Athlon_64_2650", so the caller must
        /// reproduce each label's exact capitalisation.
        /// </summary>
        private AmazonSDK.Request.ProcessorTypeValues GetProcessorTypeValues (string values)
        {
            // Because the comparison is exact, "Athlon_64" (capital A) does not match the
            // "athlon_64" case and falls through to default.
            switch (values) {
                case "arm710":
                    return AmazonSDK.Request.ProcessorTypeValues.arm710;
                case "arm710t":
                    return AmazonSDK.Request.ProcessorTypeValues.arm710t;
                case "athlon":
                    return AmazonSDK.Request.ProcessorTypeValues.athlon;
                case "Athlon_2650e":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_2650e;
                case "Athlon_2850e":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_2850e;
                case "athlon_64":
                    return AmazonSDK.Request.ProcessorTypeValues.athlon_64;
                case "Athlon_64_2650":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_2650;
                case "Athlon_64_3500":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_3500;
                case "Athlon_64_4200_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_4200_plus;
                case "Athlon_64_4800_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_4800_plus;
                case "athlon_64_fx":
                    return AmazonSDK.Request.ProcessorTypeValues.athlon_64_fx;
                case "Athlon_64_Single_Core_TF_20":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_Single_Core_TF_20;
                case "Athlon_64_TF_36":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_TF_36;
                case "athlon_64_x2":
                    return AmazonSDK.Request.ProcessorTypeValues.athlon_64_x2;
                case "Athlon_64_X2_3600_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_3600_plus;
                case "Athlon_64_X2_4000_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_4000_plus;
                case "Athlon_64_X2_4200_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_4200_plus;
                case "Athlon_64_X2_4450B":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_4450B;
                case "Athlon_64_X2_4800":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_4800;
                case "Athlon_64_X2_5000_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_5000_plus;
                case "Athlon_64_X2_5050":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_5050;
                case "Athlon_64_X2_5200_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_5200_plus;
                case "Athlon_64_X2_5400_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_5400_plus;
                case "Athlon_64_X2_5600_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_5600_plus;
                case "Athlon_64_X2_6000_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_6000_plus;
                case "Athlon_64_X2_6400_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_6400_plus;
                case "Athlon_64_X2_Dual_Core_3800_plus":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_Dual_Core_3800_plus;
                case "Athlon_64_X2_Dual_Core_3800_plus1":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_Dual_Core_3800_plus1;
                case "Athlon_64_X2_Dual_Core_3800_plus2":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_64_X2_Dual_Core_3800_plus2;
                case "Athlon_Dual_Core_QL62A":
                    return AmazonSDK.Request.ProcessorTypeValues.Athlon_Dual_Core_QL62A;
                case "intel_atom_230":
                    return AmazonSDK.Request.ProcessorTypeValues.intel_atom_230;
                case "intel_core_duo":
                    return AmazonSDK.Request.ProcessorTypeValues.intel_core_duo;
                case "intel_core_solo":
                    return AmazonSDK.Request.ProcessorTypeValues.intel_core_solo;
                case "Intel_Mobile_CPU":
                    return AmazonSDK.Request.ProcessorTypeValues.Intel_Mobile_CPU;
                case "intel_pentium_4_ht":
                    return AmazonSDK.Request.ProcessorTypeValues.intel_pentium_4_ht;
                case "intel_strongarm":
                    return AmazonSDK.Request.ProcessorTypeValues.intel_strongarm;
                case "intel_xeon":
                    return AmazonSDK.Request.ProcessorTypeValues.intel_xeon;
                case "intel_xeon_mp":
                    return AmazonSDK.Request.ProcessorTypeValues.intel_xeon_mp;
                case "intel_xscale_pxa250":
                    return AmazonSDK.Request.ProcessorTypeValues.intel_xscale_pxa250;
                case "intel_xscale_pxa255":
                    return AmazonSDK.Request.ProcessorTypeValues.intel_xscale_pxa255;
                case "intel_xscale_pxa263":
                    return AmazonSDK.Request.ProcessorTypeValues.intel_xscale_pxa263;
                case "itanium":
                    return AmazonSDK.Request.ProcessorTypeValues.itanium;
                case "mc68sz328":
                    return AmazonSDK.Request.ProcessorTypeValues.mc68sz328;
                case "mobile_athlon_4":
                    return AmazonSDK.Request.ProcessorTypeValues.mobile_athlon_4;
                case "mobile_athlon_xp_m":
                    return AmazonSDK.Request.ProcessorTypeValues.mobile_athlon_xp_m;
                case "mobile_athon_64":
                    return AmazonSDK.Request.ProcessorTypeValues.mobile_athon_64;
                case "mobile_duron":
                    return AmazonSDK.Request.ProcessorTypeValues.mobile_duron;
                case "mobile_pentium_4_ht":
                    return AmazonSDK.Request.ProcessorTypeValues.mobile_pentium_4_ht;
                case "mobile_sempron":
                    return AmazonSDK.Request.ProcessorTypeValues.mobile_sempron;
                case "motorola_dragonball":
                    return AmazonSDK.Request.ProcessorTypeValues.motorola_dragonball;
                case "nec_mips":
                    return AmazonSDK.Request.ProcessorTypeValues.nec_mips;
                case "opteron":
                    return AmazonSDK.Request.ProcessorTypeValues.opteron;
                case "pentium_4":
                    return AmazonSDK.Request.ProcessorTypeValues.pentium_4;
                case "pentium_41":
                    return AmazonSDK.Request.ProcessorTypeValues.pentium_41;
                case "Pentium_D_925":
                    return AmazonSDK.Request.ProcessorTypeValues.Pentium_D_925;
                case "pentium_dual_core":
                    return AmazonSDK.Request.ProcessorTypeValues.pentium_dual_core;
                case "pentium_m":
                    return AmazonSDK.Request.ProcessorTypeValues.pentium_m;
                case "r3900":
                    return AmazonSDK.Request.ProcessorTypeValues.r3900;
                case "r3912":
                    return AmazonSDK.Request.ProcessorTypeValues.r3912;
                case "s3c2410":
                    return AmazonSDK.Request.ProcessorTypeValues.s3c2410;
                case "s3c2440":
                    return AmazonSDK.Request.ProcessorTypeValues.s3c2440;
                case "sa_1100":
                    return AmazonSDK.Request.ProcessorTypeValues.sa_1100;
                case "sa_1110":
                    return AmazonSDK.Request.ProcessorTypeValues.sa_1110;
                case "sempron":
                    return AmazonSDK.Request.ProcessorTypeValues.sempron;
                case "sh7709a":
                    return AmazonSDK.Request.ProcessorTypeValues.sh7709a;
                case "sis550":
                    return AmazonSDK.Request.ProcessorTypeValues.sis550;
                case "texas_instruments_omap1510":
                    return AmazonSDK.Request.ProcessorTypeValues.texas_instruments_omap1510;
                case "turion_64":
                    return AmazonSDK.Request.ProcessorTypeValues.turion_64;
                case "tx3922":
                    return AmazonSDK.Request.ProcessorTypeValues.tx3922;
                case "via_cyrix_c3":
                    return AmazonSDK.Request.ProcessorTypeValues.via_cyrix_c3;
                case "vr4111":
                    return AmazonSDK.Request.ProcessorTypeValues.vr4111;
                case "vr4121":
                    return AmazonSDK.Request.ProcessorTypeValues.vr4121;
                case "vr4122":
                    return AmazonSDK.Request.ProcessorTypeValues.vr4122;
                case "vr4131":
                    return AmazonSDK.Request.ProcessorTypeValues.vr4131;
                default:
                    // Any unmatched or null processor value falls back to arm710, the first listed
                    // case.
                    return AmazonSDK.Request.ProcessorTypeValues.arm710;
            }
        }

        /// <summary>
        /// Maps a hard-drive interface by exact match on lowercase strings, each spelled like its
        /// member name.
        /// </summary>
        private AmazonSDK.Request.HardDriveInterfaceTypeValues GetHardDriveInterfaceTypeValues (string values)
        {
            // Labels that differ only by a suffix, such as "serial_ata" and "serial_ata150", are
            // separate cases; a string must equal one label in full to match it.
            switch (values) {
                case "ata100":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.ata100;
                case "ata133":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.ata133;
                case "eide":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.eide;
                case "fast_wide_scsi":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.fast_wide_scsi;
                case "fata":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.fata;
                case "fc_al":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.fc_al;
                case "fc_al_2":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.fc_al_2;
                case "fibre_channel":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.fibre_channel;
                case "firewire":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.firewire;
                case "ide":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.ide;
                case "iscsi":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.iscsi;
                case "pc_card":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.pc_card;
                case "raid":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.raid;
                case "scsi":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.scsi;
                case "serial_ata":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.serial_ata;
                case "serial_ata150":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.serial_ata150;
                case "serial_scsi":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.serial_scsi;
                case "ultra_160_scsi":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.ultra_160_scsi;
                case "ultra_320_scsi":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.ultra_320_scsi;
                case "ultra_scsi":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.ultra_scsi;
                case "ultra_wide_scsi":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.ultra_wide_scsi;
                case "ultra2_scsi":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.ultra2_scsi;
                case "ultra3_scsi":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.ultra3_scsi;
                case "ultra2_wide_scsi":
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.ultra2_wide_scsi;
                default:
                    // The fallback is eio, a member that has no case label of its own, so it is
                    // returned only for unrecognized input. For example "sata" returns eio.
                    return AmazonSDK.Request.HardDriveInterfaceTypeValues.eio;
            }
        }

        /// <summary>
        /// Maps a graphics RAM type by exact match on lowercase strings.
        /// </summary>
        private AmazonSDK.Request.GraphicsRAMTypeValues GetGraphicsRAMTypeValues (string values)
        {
            switch (values) {
                // The input "72_pin_edo_simm" returns Item72_pin_edo_simm: the member carries an
                // Item prefix because a C# identifier cannot start with a digit, while the input
                // string keeps its leading digits.
                case "72_pin_edo_simm":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.Item72_pin_edo_simm;
                case "ddr2_sdram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.ddr2_sdram;
                case "ddr_dram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.ddr_dram;
                case "ddr_sdram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.ddr_sdram;
                case "dimm":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.dimm;
                case "dram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.dram;
                case "edo_dram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.edo_dram;
                case "eeprom":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.eeprom;
                case "eprom":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.eprom;
                case "fpm_dram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.fpm_dram;
                case "l2_cache":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.l2_cache;
                case "micro_dimm":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.micro_dimm;
                case "pc_1066":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_1066;
                case "pc_1600":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_1600;
                case "pc_2100_ddr":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_2100_ddr;
                case "pc_2700_ddr":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_2700_ddr;
                case "pc_3200_ddr":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_3200_ddr;
                case "pc_3500_ddr":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_3500_ddr;
                case "pc_4000_ddr":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_4000_ddr;
                case "pc_100_sdram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_100_sdram;
                case "pc_133_sdram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_133_sdram;
                case "pc_3000":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_3000;
                case "pc_3700":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_3700;
                case "pc_4200":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_4200;
                case "pc_4300":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_4300;
                case "pc_4400":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_4400;
                case "pc_66_sdram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_66_sdram;
                case "pc_800":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc_800;
                case "pc2_4200":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc2_4200;
                case "pc2_4300":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc2_4300;
                case "pc2_5300":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc2_5300;
                case "pc2_5400":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc2_5400;
                case "pc2_6000":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.pc2_6000;
                case "rdram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.rdram;
                case "rimm":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.rimm;
                case "rambus":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.rambus;
                case "sdram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.sdram;
                case "sgram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.sgram;
                case "simm":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.simm;
                case "sipp":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.sipp;
                case "sodimm":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.sodimm;
                case "sorimm":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.sorimm;
                case "sram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.sram;
                case "vram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.vram;
                case "wram":
                    return AmazonSDK.Request.GraphicsRAMTypeValues.wram;
                default:
                    // Unmatched input falls back to Item72_pin_edo_simm, the same as the first
                    // case; for example "gddr5" returns it.
                    return AmazonSDK.Request.GraphicsRAMTypeValues.Item72_pin_edo_simm;
            }
        }

        /// <summary>
        /// Maps a battery cell chemistry by exact match. Most labels are lowercase, but "NiCAD" and
        /// "NiMh" use mixed case and must be passed exactly as written.
        /// </summary>
        private AmazonSDK.Request.BatteryCellTypeValues GetBatteryCellTypeValues (string values)
        {
            switch (values) {
                case "alkaline":
                    return AmazonSDK.Request.BatteryCellTypeValues.alkaline;
                case "aluminum_oxygen":
                    return AmazonSDK.Request.BatteryCellTypeValues.aluminum_oxygen;
                case "lead_acid":
                    return AmazonSDK.Request.BatteryCellTypeValues.lead_acid;
                case "lead_calcium":
                    return AmazonSDK.Request.BatteryCellTypeValues.lead_calcium;
                case "lithium":
                    return AmazonSDK.Request.BatteryCellTypeValues.lithium;
                case "lithium_ion":
                    return AmazonSDK.Request.BatteryCellTypeValues.lithium_ion;
                case "lithium_manganese_dioxide":
                    return AmazonSDK.Request.BatteryCellTypeValues.lithium_manganese_dioxide;
                case "lithium_metal":
                    return AmazonSDK.Request.BatteryCellTypeValues.lithium_metal;
                case "lithium_polymer":
                    return AmazonSDK.Request.BatteryCellTypeValues.lithium_polymer;
                case "manganese":
                    return AmazonSDK.Request.BatteryCellTypeValues.manganese;
                case "NiCAD":
                    return AmazonSDK.Request.BatteryCellTypeValues.NiCAD;
                case "NiMh":
                    return AmazonSDK.Request.BatteryCellTypeValues.NiMh;
                case "polymer":
                    return AmazonSDK.Request.BatteryCellTypeValues.polymer;
                case "silver_oxide":
                    return AmazonSDK.Request.BatteryCellTypeValues.silver_oxide;
                case "zinc":
                    return AmazonSDK.Request.BatteryCellTypeValues.zinc;
                default:
                    // Unmatched input falls back to alkaline. Traced: "nimh" does not equal "NiMh"
                    // and returns alkaline, as does "Li-ion".
                    return AmazonSDK.Request.BatteryCellTypeValues.alkaline;
            }
        }
        #endregion
    }
}
