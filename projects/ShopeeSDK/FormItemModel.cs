/*
 * Holds one form field, either as a key and value or as a file name with a stream; IsFile is true
 * only when a non-empty stream is attached.
 */
using System.IO;

namespace ShopeeSDK
{
   public class FormItemModel
    {
       public string Key { get; set; }
       public string Value { get; set; }
       public bool IsFile
       {
           get
           {
               if (this.FileContent == null || this.FileContent.Length == 0)
                   return false;
               return true;
           }
       }

       public string FileName { get; set; }
       public Stream FileContent { get; set; }
    }
}
