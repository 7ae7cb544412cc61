namespace WeChatPamt_PSL
{
    public partial class PubNberPay
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frm_PubNberPay;
        protected global::System.Web.UI.WebControls.Image img_PrntStemEror;
    }
}
