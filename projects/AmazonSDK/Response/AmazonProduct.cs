/*
 * Parses a tab-delimited product report, with a header row, into AmazonProduct objects.
 * SerializeStream turns each row into a dictionary keyed by column header, and GetProduct maps the
 * known Chinese column names onto typed properties. Missing text columns become empty strings, and
 * numbers or dates that are missing or fail to parse stay null. The product name also has its last
 * bracketed part split off into SortName.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace AmazonSDK.Response
{
    public class AmazonProduct
    {

        #region Property

        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///  排序名称
        /// </summary>
        public string SortName { get; set; }

        /// <summary>
        /// 商品描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 卖家SKU
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int? Amount { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// 图片URL
        /// </summary>
        public string PictureURL { get; set; }

        /// <summary>
        /// 商品编码类型
        /// </summary>
        public int? CodeType { get; set; }

        /// <summary>
        /// 商品备注
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// 商品状况
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 操作   添加-删除
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// 配送
        /// </summary>
        public string Fulfillment { get; set; }

        #endregion

        /// <summary>
        /// Private, so instances come only from the static parsers. Name and Description start
        /// empty so that they are never null, even when a column is absent.
        /// </summary>
        private AmazonProduct()
        {
            Name = string.Empty;
            Description = string.Empty;
        }


        #region 构造亚马逊独有的商品上传数据

        /// <summary>
        /// 创建   Amazon  独有的产品数据格式
        /// </summary>
        /// <param name="productStream"></param>
        /// <returns></returns>
        internal static List<AmazonProduct> GetProductList(Stream productStream)
        {
            // An empty input gives an empty list rather than null.
            List<AmazonProduct> spls = new List<AmazonProduct>();

            // This instance exists only to call the instance method SerializeStream.
            AmazonProduct spProduct = new AmazonProduct();
            AmazonProduct dataClient = null;

            //流转化
            StreamReader streamReader = new StreamReader(productStream);

            //获取基本数据
            List<Dictionary<string, string>> dictPorductList = spProduct.SerializeStream(streamReader, '\t');

            // SerializeStream always returns a list, so the loop simply runs zero times for a
            // report with no data rows.
            if (dictPorductList != null)
            {
                foreach (Dictionary<string, string> dictProduct in dictPorductList)
                {
                    // GetProduct returns null only for a null dictionary, and the rows here are
                    // never null, so every parsed row is kept.
                    dataClient = GetProduct(dictProduct);
                    if (dataClient != null)
                    {
                        spls.Add(dataClient);
                    }
                }
            }

            return spls;
        }

        /// <summary>
        /// 获取  Product   给   API   发送
        /// </summary>
        /// <param name="dictProductProperty"></param>
        /// <returns></returns>
        private static AmazonProduct GetProduct(Dictionary<string, string> dictProductProperty)
        {
            // Returns null for a null dictionary; otherwise a product is always returned, with
            // unset fields for missing columns.
            if (dictProductProperty == null)
            {
                return null;
            }
            AmazonProduct product = new AmazonProduct();

            //商品名称
            if (dictProductProperty.ContainsKey("商品名称"))
            {
                string name = dictProductProperty["商品名称"];

                //排名字符串
                string sortName = string.Empty;
                if (!string.IsNullOrEmpty(name))
                {
                    //排名所在下标
                    int startIndex = name.LastIndexOf('[');
                    int endIndex = name.LastIndexOf(']');

                    // This needs at least two characters between the brackets. For "A [1]" the
                    // difference is 2, so SortName stays empty although the bracket is still
                    // removed below.
                    if ((endIndex - startIndex) > 2)
                    {
                        sortName = name.Substring(startIndex + 1, endIndex - startIndex - 1);
                    }

                    if (startIndex >= 0 && endIndex > 0 && startIndex < endIndex)
                    {
                        // Removes everything from '[' through ']' inclusive, so "Shoe [123]"
                        // becomes "Shoe " and keeps the trailing space.
                        name = name.Remove(startIndex, endIndex - startIndex + 1);
                    }

                }

                product.Name = name;
                product.SortName = sortName;
            }

            //商品描述
            product.Description = dictProductProperty.ContainsKey("商品描述") ? dictProductProperty["商品描述"] : string.Empty;

            //商品编号  
            product.No = dictProductProperty.ContainsKey("商品编号") ? dictProductProperty["商品编号"] : string.Empty;

            //卖家SKU  
            product.SKU = dictProductProperty.ContainsKey("卖家 SKU") ? dictProductProperty["卖家 SKU"] : string.Empty;

            //商品价格
            decimal price;
            // A price that fails to parse leaves Price null rather than zero.
            if (dictProductProperty.ContainsKey("商品价格") && decimal.TryParse(dictProductProperty["商品价格"], out price))
            {
                product.Price = price;
            }

            //数量
            int num;
            if (dictProductProperty.ContainsKey("数量") && int.TryParse(dictProductProperty["数量"], out num))
            {
                product.Amount = num;
            }

            //创建日期
            DateTime date;
            // DateTime.TryParse uses the current culture, so the accepted date formats depend on
            // the machine settings.
            if (dictProductProperty.ContainsKey("创建日期") && DateTime.TryParse(dictProductProperty["创建日期"], out date))
            {
                product.CreateDate = date;
            }

            //图片URL
            product.PictureURL = dictProductProperty.ContainsKey("图片URL") ? dictProductProperty["图片URL"] : string.Empty;

            //商品编码类型
            int codeType;
            if (dictProductProperty.ContainsKey("商品编码类型") && int.TryParse(dictProductProperty["商品编码类型"], out codeType))
            {
                product.CodeType = codeType;
            }

            //商品备注
            product.Notes = dictProductProperty.ContainsKey("商品备注") ? dictProductProperty["商品备注"] : string.Empty;

            //商品状况
            int status;
            if (dictProductProperty.ContainsKey("商品状况") && int.TryParse(dictProductProperty["商品状况"], out status))
            {
                product.Status = status;
            }

            //商品编码
            product.Code = dictProductProperty.ContainsKey("商品编码") ? dictProductProperty["商品编码"] : string.Empty;

            //添加--删除
            product.Action = dictProductProperty.ContainsKey("添加-删除") ? dictProductProperty["添加-删除"] : string.Empty;

            //配送渠道
            product.Fulfillment = dictProductProperty.ContainsKey("配送渠道") ? dictProductProperty["配送渠道"] : string.Empty;

            return product;
        }

        //读取模型
        private List<Dictionary<string, string>> SerializeStream(StreamReader streamReader, char delimiter)
        {
            List<Dictionary<string, string>> dictionaryList = new List<Dictionary<string, string>>();
            // The true argument makes the first row supply the field headers, and the delimiter
            // passed in here is a tab.
            using (CSVLib.CsvReader rdr = new CSVLib.CsvReader(streamReader, true, delimiter))
            {
                // Rows with fewer fields than headers are padded with empty strings instead of
                // failing.
                rdr.MissingFieldAction = CSVLib.MissingFieldAction.ReplaceByEmpty;
                int i = rdr.FieldCount;
                string[] headers = rdr.GetFieldHeaders();

                while (rdr.ReadNextRecord())
                {
                    Dictionary<string, string> dict = new Dictionary<string, string>();
                    try
                    {
                        for (int j = 0; j < headers.Length; j++)
                        {
                            // If two columns share a header, the later column's value overwrites
                            // the earlier one in the dictionary.
                            dict[headers[j]] = rdr[j];
                        }
                    }
                    catch (Exception) { continue; }
                    // Rows that throw while being copied are skipped by the continue above and
                    // never added.
                    dictionaryList.Add(dict);
                }
            }
            return dictionaryList;
        }

        #endregion
    }
}
