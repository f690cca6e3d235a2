/*
 * Groups small holder classes, each implementing an IAPI* interface by keeping one order-service
 * reference and returning it through a read-write Order property. APIFLW lives in the Presenter
 * namespace and the rest in Presenter.ToolServer, so callers need the matching namespace to reach
 * them. None of these classes calls into the service it holds. The caller builds the service,
 * passes it to the constructor and later reads it back through Order. The constructor and the
 * setter write the same field, so the last assignment is what Order returns.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;
using BBSdk;

namespace Renrafen.ToolBox.Business.Presenter
{
    /// <summary>
    /// Holds the PELRENIX order service. The constructor and setter both store the reference as given,
    /// with no null check.
    /// </summary>
    public class APIFLW : IAPIFLW
    {
        IFLWOrder _order;

        public APIFLW(IFLWOrder order)
        {
            _order = order;
        }

        #region IAPIFLW 成员

        /// <summary>
        /// Implements the IAPIFLW member. The getter hands back the stored reference itself, so
        /// every caller shares one service object with this holder.
        /// </summary>
        public Tool.SysAPI.IFLWOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        #endregion
    }
}

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    /// <summary>
    /// Same shape as APIFLW but in the ToolServer namespace: it keeps one IBBOrder and returns it
    /// unchanged through Order.
    /// </summary>
    public class APIBB : IAPIBB
    {
        /// <summary>
        /// This field is the only state of the instance. Both the constructor and the Order setter
        /// overwrite it, and nothing else reads it.
        /// </summary>
        IBBOrder _order;

        /// <summary>
        /// Whatever is passed is stored as is, including null. A null only surfaces when a caller
        /// dereferences Order.
        /// </summary>
        public APIBB(IBBOrder order)
        {
            _order = order;
        }

        #region IAPIBB 成员

        public Tool.SysAPI.IBBOrder Order
        {
            get
            {
                return _order;
            }
            // No copy is kept, so replacing the service here changes every later read of Order on
            // this instance.
            set
            {
                _order = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds one IJPOrder the same way. No method here forwards calls, so callers must go through
    /// Order.
    /// </summary>
    public class APIJP : IAPIJP
    {
        IJPOrder _order;

        public APIJP(IJPOrder order)
        {
            _order = order;
        }

        #region IAPIJP 成员

        public Tool.SysAPI.IJPOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds the BRINEREN order service. The reference is stored as given and can be replaced through
    /// Order.
    /// </summary>
    public class APIHSQ : IAPIHSQ
    {
        IHSQOrder _order;

        public APIHSQ(IHSQOrder order)
        {
            _order = order;
        }

        #region IAPIHSQ 成员

        public Tool.SysAPI.IHSQOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Unlike most siblings, the held type here carries the IAPI prefix (IAPIXPOrder). The holding
    /// behavior is the same.
    /// </summary>
    public class APIXP : IAPIXP
    {
        IAPIXPOrder _order;

        public APIXP(IAPIXPOrder order)
        {
            _order = order;
        }

        #region IAPIXP 成员

        public Tool.SysAPI.IAPIXPOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds the BELTETRA order service. The reference is stored as given and can be replaced through
    /// Order.
    /// </summary>
    public class APICCT : IAPICCT
    {
        ICCTOrder _order;

        public APICCT(ICCTOrder order)
        {
            _order = order;
        }

        #region IAPICCT 成员

        public Tool.SysAPI.ICCTOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Keeps one ICCJOrder. The constructor and the setter share the field, so the latest
    /// assignment is what Order returns.
    /// </summary>
    public class APICCJ : IAPICCJ
    {
        ICCJOrder _order;

        public APICCJ(ICCJOrder order)
        {
            _order = order;
        }

        #region IAPICCJ 成员

        public Tool.SysAPI.ICCJOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds an IAPIZZPTOrder. As with APIXP, the service type name carries the IAPI prefix.
    /// </summary>
    public class APIZZPT : IAPIZZPT
    {
        IAPIZZPTOrder _order;

        public APIZZPT(IAPIZZPTOrder order)
        {
            _order = order;
        }

        #region IAPIZZPT 成员

        public Tool.SysAPI.IAPIZZPTOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        #endregion
    }
}
