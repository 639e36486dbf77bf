/*
 * Answers autocomplete requests from client script by asking blob for the names in the images
 * container that match the typed prefix. It returns at most count of them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace MediaTube_WebRole
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class AutoComplete : System.Web.Services.WebService
    {
        [WebMethod]
        public string[] AutoCompleteSearch(string prefixText, int count)
        {
            blob b = new blob();
            List<string> blobURL = b.blobSearchReturnName("images", prefixText);
            
            // Take caps the result: a count above the match total returns every match, and a zero
            // or negative count returns an empty array.
            return blobURL.Take(count).ToArray();
        }
    }
}
