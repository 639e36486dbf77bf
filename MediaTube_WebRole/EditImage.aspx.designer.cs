namespace MediaTube_WebRole
{
    public partial class EditImage
    {
        protected global::System.Web.UI.SilverlightControls.Silverlight Silverlight1;
    }
}
