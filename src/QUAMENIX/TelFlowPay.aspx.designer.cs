namespace WeChatPamt_PSL.QUAMENIX
{
    public partial class TelFlowPay
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frm_TelFlowPay;
        protected global::System.Web.UI.WebControls.Label lbl_PrntRchgPhne;
        protected global::System.Web.UI.WebControls.Label lbl_LoadRchgPhne;
        protected global::System.Web.UI.WebControls.Label lbl_PrntFlowType;
        protected global::System.Web.UI.WebControls.Label lbl_LoadFlowType;
        protected global::System.Web.UI.WebControls.Label lbl_PrntRchgFlow;
        protected global::System.Web.UI.WebControls.Label lbl_LoadRchgFlow;
        protected global::System.Web.UI.WebControls.Label lbl_PrntPamtAmnt;
        protected global::System.Web.UI.WebControls.Label lbl_LoadPamtAmnt;
        protected global::System.Web.UI.WebControls.Button btn_RchgPhneFlow;
    }
}
