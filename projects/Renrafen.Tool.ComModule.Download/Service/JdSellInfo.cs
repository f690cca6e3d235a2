/*
 * Holds one record of six values as plain get/set properties over private fields, with no logic,
 * so callers fill and read each value directly.
 */
namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// No constructor or checks exist, so a new instance has SkuId, Price and Num at zero and
    /// Color, Size and ImgStr null until set. Any value, including negative numbers or empty text,
    /// is stored as given.
    /// </summary>
    public class JdSellInfo
    {
        private int m_SkuId;
        public int SkuId
        {
            get
            {
                return this.m_SkuId;
            }
            set
            {
                this.m_SkuId = value;
            }
        }


        private string m_Color;
        public string Color
        {
            get
            {
                return this.m_Color;
            }
            set
            {
                this.m_Color = value;
            }
        }



        private string m_Size;
        public string Size
        {
            get
            {
                return this.m_Size;
            }
            set
            {
                this.m_Size = value;
            }
        }

        private string m_ImgStr;
        public string ImgStr
        {
            get
            {
                return this.m_ImgStr;
            }
            set
            {
                this.m_ImgStr = value;
            }
        }



        /// <summary>
        /// Price is a decimal, so amounts such as 0.1 are held exactly rather than rounded as
        /// binary floating point would be.
        /// </summary>
        private decimal m_Price;
        public decimal Price
        {
            get
            {
                return this.m_Price;
            }
            set
            {
                this.m_Price = value;
            }
        }
        /// <summary>
        /// Each setter, Num's included, simply overwrites its field, so nothing is added up across
        /// assignments.
        /// </summary>
        private int m_Num;
        public int Num
        {
            get
            {
                return this.m_Num;
            }
            set
            {
                this.m_Num = value;
            }
        }

        
    }
}
