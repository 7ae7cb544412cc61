namespace WeChatPamt_PSL
{
    public partial class PayRestRcv
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frm_PayRestRcv;
        protected global::System.Web.UI.WebControls.Image img_PrntPamtRest;
    }
}
