/*
 * Holds a user name and password as two plain settable strings.
 */
namespace Renrafen.ToolBox.Presenter
{
    public class RenrafenDomain
    {
        public string SsUserName { get; set; }
        public string SsPwd { get; set; }
         
    }
     
}
