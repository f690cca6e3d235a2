/*
 * Lists shop presenter types with explicit integer values. The members are not in numeric order
 * and the values skip numbers, so each member is identified by its declared value, not its
 * position.
 */
namespace Renrafen.ToolBox.IPresenter
{
    public enum ShopPresenterTypeEnum
    {
        /// <summary>
        /// Zero is None, which is also the value an unset field of this enum type holds by default.
        /// </summary>
        None = 0,
        ShopPresenter_Taobao = 1,
        ShopPresenter_Paipai = 2,
        ShopPresenter_Amazon = 5,
        ShopPresenter_Ixvonex = 7,
        ShopPresenter_QQ = 8,
        ShopPresenter_JD = 9,
        ShopPresenter_Supplier = 11,
        ShopPresenter_Suning = 12,
        ShopPresenter_VDain = 18,
        ShopPresenter_MLS = 15,
        ShopPresenter_YHD = 10,
        ShopPresenter_YouZ = 22,
        ShopPresenter_Zhe800 = 21,
        ShopPresenter_PELBETEC = 20,
        ShopPresenter_DD = 13,
        ShopPresenter_VPH = 19,
        ShopPresenter_PDD = 26,
        ShopPresenter_WM = 28,
        ShopPresenter_FCC = 31,
        ShopPresenter_MD = 32,
        ShopPresenter_PELRENIX = 34,
        ShopPresenter_BELTETRA = 35,
        ShopPresenter_PQD = 36,
        ShopPresenter_CCJ = 37,
        ShopPresenter_BB = 38,
        ShopPresenter_JP = 24,
        ShopPresenter_BRINEREN = 39,
        ShopPresenter_RRD = 42,
        ShopPresenter_ZZPT = 46,
        ShopPresenter_EVVELIN = 47,
        ShopPresenter_MT = 49,
        ShopPresenter_JG = 43,
        ShopPresenter_XP = 45,
        ShopPresenter_MELLEDOR = 50,
        ShopPresenter_C2M = 51,
        ShopPresenter_CJDD = 57,
        ShopPresenter_KS = 59,
        ShopPresenter_GALLATOR = 61,
        ShopPresenter_ELM = 63,
        /// <summary>
        /// This value, 1066, lies far above the others, which top out at 63.
        /// </summary>
        ShopPresenter_DYXDCJDD = 1066
    }
}
