namespace WeChatPamt_PSL
{
    public partial class AsyncNotifyReceiver
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frm_AsyNtfyRcv;
    }
}
