// Stand-in for AjaxControlToolkit (not served): plain server controls that render a short script
// doing the extenders' client-side work.
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }

        protected string ClientIdOf(string id)
        {
            Control control = string.IsNullOrEmpty(id) ? null : NamingContainer.FindControl(id);
            return HttpUtility.JavaScriptStringEncode(control == null ? id ?? "" : control.ClientID);
        }
    }

    /// <summary>Suggests what the script service method returns for the text typed so far.</summary>
    public class AutoCompleteExtender : ExtenderControlBase
    {
        public AutoCompleteExtender()
        {
            // MinimumPrefixLength starts at 1 here, whereas the toolkit defaults to 3.
            MinimumPrefixLength = 1;
            CompletionSetCount = 10;
        }

        public string ServicePath { get; set; }
        public string ServiceMethod { get; set; }
        public int MinimumPrefixLength { get; set; }
        public int CompletionSetCount { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            string url = HttpUtility.JavaScriptStringEncode(ResolveUrl(ServicePath) + "/" + ServiceMethod);
            // Each input event posts at once and fills a datalist, whereas the toolkit waits
            // CompletionInterval and draws its own list.
            writer.Write("<script type=\"text/javascript\">(function(){var box=document.getElementById('" + ClientIdOf(TargetControlID) + "');"
                + "var list=document.createElement('datalist');list.id=box.id+'_completions';box.parentNode.appendChild(list);box.setAttribute('list',list.id);box.setAttribute('autocomplete','off');"
                + "box.addEventListener('input',function(){if(box.value.length<" + MinimumPrefixLength + ")return;var x=new XMLHttpRequest();x.open('POST','" + url + "');"
                + "x.setRequestHeader('Content-Type','application/json; charset=utf-8');x.onload=function(){if(x.status!=200)return;var r=JSON.parse(x.responseText);r=r.d||r;list.innerHTML='';"
                + "for(var i=0;i<r.length;i++){var o=document.createElement('option');o.value=r[i];list.appendChild(o);}};"
                + "x.send(JSON.stringify({prefixText:box.value,count:" + CompletionSetCount + "}));});})();</script>");
        }
    }

    /// <summary>Collapses and expands the target panel when its controls are clicked.</summary>
    public class CollapsiblePanelExtender : ExtenderControlBase
    {
        public string CollapseControlID { get; set; }
        public string ExpandControlID { get; set; }
        public bool Collapsed { get; set; }

        /// <summary>
        /// Only display is switched, with no animation and no collapsed state kept across postbacks
        /// as the toolkit keeps it.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // The panel follows the extender in the page, so the script waits until the page is read.
            writer.Write("<script type=\"text/javascript\">document.addEventListener('DOMContentLoaded',function(){var p=document.getElementById('" + ClientIdOf(TargetControlID) + "');"
                + "var c=document.getElementById('" + ClientIdOf(CollapseControlID) + "'),e=document.getElementById('" + ClientIdOf(ExpandControlID) + "');"
                + "function show(v){p.style.display=v?'':'none';}show(" + (Collapsed ? "false" : "true") + ");"
                + "if(c==e){c.onclick=function(){show(p.style.display=='none');return false;};}"
                + "else{c.onclick=function(){show(false);return false;};e.onclick=function(){show(true);return false;};}});</script>");
        }
    }
}
