/*
 * Maps express company codes to provider data through three switch tables. ConvertCode turns one
 * set of company codes into the spellings used as JdAlphaProviderEnum member names.
 * GetOperationType and GetProviderId take those spellings. Every non-empty code ConvertCode
 * returns has a case in both lookups. For example, "EMS" converts to "EMSBZ", whose provider id is
 * 3668 and whose operation type is 1.
 */
using System;

namespace jalrero.JdOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Each value is the id that GetProviderId returns for the member's name, and the member names
    /// double as the case labels of both lookups.
    /// </summary>
    public enum  JdAlphaProviderEnum
    {
        ZTO = 1499,
	YUNDA = 1327,
	STO = 470,
	UC = 1747,
	QFKD = 2016,
	KJKD = 2094,
	GTO = 2465,
	QY = 2100,
	SE = 2105,
	EMS = 465,
	EMSBZ = 3668,
	ZJS = 1409,
	ZGYZZHD = 2170,
	KYSD = 599866,
	SF = 467,
	ANXB = 596494//安能

    

    }

    public class JdAlphaProviderGetter
    {
        /// <summary>
	/// 根据快递公司的code得到的对应的操作方式
	/// </summary>
	/// <param name="code"></param>
	/// <returns></returns>
	public static int GetOperationType(string code)
	{
		// Returns 2 for ZTO, YUNDA, STO, UC, QFKD, KJKD, GTO, QY, SE and ANXB. Returns 1 for EMS,
		// EMSBZ, ZJS, ZGYZZHD, KYSD and SF. Anything else returns 0, including null, lower-case
		// codes and unconverted inputs such as "FAST", since string switch matching is exact and
		// case-sensitive.
		switch (code)
		{
			case "ZTO"://中通
                return 2;
			case "YUNDA"://韵达
                return 2;
			case "STO"://申通
                return 2;
			case "UC"://优速
                return 2;
			case "QFKD"://全峰快递
                return 2;
			case "KJKD"://快捷快递
                return 2;
			case "GTO"://国通
                return 2;
			case "QY"://全一快递
                return 2;
			case "SE"://速尔快递
                return 2;
			case "EMS"://EMS
                return 1;
			case "EMSBZ"://EMS标准快递
                return 1;
			case "ZJS"://宅急送
                return 1;
			case "ZGYZZHD"://中国邮政小包
                return 1;
			case "KYSD":
                return 1;
			case "SF"://顺丰
                return 1;
			case "ANXB"://安能小包
                return 2;
			default:
				return 0;
		}
	}
	/// <summary>
	/// 物流公司编码转换
	/// </summary>
	/// <param name="code"></param>
	/// <returns></returns>
	public static string ConvertCode(string code)
	{
		// "EMS" is both an input and an output here: "EMS" becomes "EMSBZ" while "EYB" becomes
		// "EMS". Converting a code a second time therefore changes its meaning. Unlisted codes,
		// null included, give an empty string, which both lookups map to 0.
		switch (code)
		{
			case "SF":
                return "SF";
			case "EMS":
                return "EMSBZ";
			case "EYB":
				return "EMS";
			case "ZJS":
                return "ZJS";
			case "ZTO":
                return "ZTO";
			case "UC":
                return "UC";
			case "STO":
                return "STO";
			case "QFKD":
                return "QFKD";
			case "FAST":
                return "KJKD";
			case "POSTB":
                return "ZGYZZHD";
			case "YUNDA":
                return "YUNDA";
			case "KY":
                return "KYSD";
			case "AN":
                return "ANXB";
			case "QY":
                return "QY";
			case "SE":
                return "SE";
			case "GTO":
                return "GTO";


			default:
				return "";
		}
	}
	/// <summary>
	/// 根据快递公司的code得到对应的承运商ID
	/// </summary>
	/// <param name="code"></param>
	/// <returns></returns>
	public static int GetProviderId(string code)
	{
		// Casts the matching enum member, so editing an enum value changes the id returned; for
		// example, "SF" gives 467. Unknown codes give 0, which no member uses.
		switch (code)
		{
			case "ZTO":
                return (int)JdAlphaProviderEnum.ZTO;
			case "YUNDA":
                return (int)JdAlphaProviderEnum.YUNDA;
			case "STO":
                return (int)JdAlphaProviderEnum.STO;
			case "UC":
                return (int)JdAlphaProviderEnum.UC;
			case "QFKD":
                return (int)JdAlphaProviderEnum.QFKD;
			case "KJKD":
                return (int)JdAlphaProviderEnum.KJKD;
			case "GTO":
                return (int)JdAlphaProviderEnum.GTO;
			case "QY":
                return (int)JdAlphaProviderEnum.QY;
			case "SE":
                return (int)JdAlphaProviderEnum.SE;
			case "EMS":
                return (int)JdAlphaProviderEnum.EMS;
			case "EMSBZ":
                return (int)JdAlphaProviderEnum.EMSBZ;
			case "ZJS":
                return (int)JdAlphaProviderEnum.ZJS;
			case "ZGYZZHD":
                return (int)JdAlphaProviderEnum.ZGYZZHD;
			case "KYSD":
                return (int)JdAlphaProviderEnum.KYSD;
			case "SF":
                return (int)JdAlphaProviderEnum.SF;
			case "ANXB":
                return (int)JdAlphaProviderEnum.ANXB;
			default:
				return 0;
		}
	}

    }
}
