/*
 * Holds an id, name and value triple, used as one entry of PropertyJingDongItem.ListValue.
 */
namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 属性对应的值
    /// </summary>
    public class ProPerty
    {
             /// <summary>
             /// All three fields keep their type defaults until set: 0 for the id and null for both
             /// strings.
             /// </summary>
             private int _id;
         private string _name;
         private string _value;
    
         public int Id
         {
             get
             {
                 return this._id;
             }
             set
             {
                 this._id = value;
             }
         }
         public string Name
         {
             get
             {
                 return this._name;
             }
             set
             {
                 this._name = value;
             }
         }
     
         public string Value
         {
             get
             {
                 return this._value;
             }
             set
             {
                 this._value = value;
             }
         }     
    }
}
