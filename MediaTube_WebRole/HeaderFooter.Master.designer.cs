namespace MediaTube_WebRole
{
    public partial class HeaderFooter
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox txt_searchMain;
        protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender1;
        protected global::System.Web.UI.WebControls.Button btn_SearchMain;
        protected global::System.Web.UI.WebControls.RadioButton radio_MT;
        protected global::System.Web.UI.WebControls.RadioButton radio_Flicker;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderHeader;
    }
}
