namespace jalrero.WMOrderPrint.View.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static Bitmap BatchEdit
        {
            get
            {
                object obj = ResourceManager.GetObject("BatchEdit", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap BatchEovalute
        {
            get
            {
                object obj = ResourceManager.GetObject("BatchEovalute", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap BatchSendGoods
        {
            get
            {
                object obj = ResourceManager.GetObject("BatchSendGoods", resourceCulture);
                return (Bitmap)obj;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap delete
        {
            get
            {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap delivery
        {
            get
            {
                object obj = ResourceManager.GetObject("delivery", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap DownloadOrder
        {
            get
            {
                object obj = ResourceManager.GetObject("DownloadOrder", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap downlow
        {
            get
            {
                object obj = ResourceManager.GetObject("downlow", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap downlowNew
        {
            get
            {
                object obj = ResourceManager.GetObject("downlowNew", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap edit
        {
            get
            {
                object obj = ResourceManager.GetObject("edit", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap eovalute
        {
            get
            {
                object obj = ResourceManager.GetObject("eovalute", resourceCulture);
                return (Bitmap)obj;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("jalrero.WMOrderPrint.View.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static Bitmap print
        {
            get
            {
                object obj = ResourceManager.GetObject("print", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap PrintDelivery
        {
            get
            {
                object obj = ResourceManager.GetObject("PrintDelivery", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap PrinterTogther
        {
            get
            {
                object obj = ResourceManager.GetObject("PrinterTogther", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap PrintLogistics
        {
            get
            {
                object obj = ResourceManager.GetObject("PrintLogistics", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap qq
        {
            get
            {
                object obj = ResourceManager.GetObject("qq", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap send
        {
            get
            {
                object obj = ResourceManager.GetObject("send", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap setting
        {
            get
            {
                object obj = ResourceManager.GetObject("setting", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap SystemSetting
        {
            get
            {
                object obj = ResourceManager.GetObject("SystemSetting", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap togther
        {
            get
            {
                object obj = ResourceManager.GetObject("togther", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap ww
        {
            get
            {
                object obj = ResourceManager.GetObject("ww", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap 备注_0
        {
            get
            {
                object obj = ResourceManager.GetObject("备注_0", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap 备注_1
        {
            get
            {
                object obj = ResourceManager.GetObject("备注_1", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap 备注_2
        {
            get
            {
                object obj = ResourceManager.GetObject("备注_2", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap 备注_3
        {
            get
            {
                object obj = ResourceManager.GetObject("备注_3", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap 备注_4
        {
            get
            {
                object obj = ResourceManager.GetObject("备注_4", resourceCulture);
                return (Bitmap)obj;
            }
        }
        internal static Bitmap 备注_5
        {
            get
            {
                object obj = ResourceManager.GetObject("备注_5", resourceCulture);
                return (Bitmap)obj;
            }
        }
    }
}
