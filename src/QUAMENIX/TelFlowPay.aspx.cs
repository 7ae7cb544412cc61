/*
 * Shows a flow recharge order for confirmation and starts payment from the button. Page_Load reads
 * the flow type, flow size and phone number from the query string, checks them through the price
 * and description lookups, fills the labels and keeps the three values in Session for the payment
 * pages. The button handler builds an authorization redirect from an agent name taken from this
 * class's namespace, a business type from the page title and a fixed JSAPI trade type.
 */
using System;
using System.Reflection;

using TelRchgSys_BLL;
using WeChatPamt_BLL;

namespace WeChatPamt_PSL.QUAMENIX
{
    public partial class TelFlowPay : System.Web.UI.Page
    {

        private readonly AgtNameHdl cas_AgtNameHdl = new AgtNameHdl();
        private readonly BtnCtrlHdl cas_BtnCtrlHdl = new BtnCtrlHdl();
        private readonly BusTypeHdl cas_BusTypeHdl = new BusTypeHdl();
        private readonly FowPricHdl cas_FowPricHdl = new FowPricHdl();
        private readonly FowTypeHdl cas_FowTypeHdl = new FowTypeHdl();
        private readonly ScpGnrtHdl cas_ScpGnrtHdl = new ScpGnrtHdl();
        private readonly TelFlowHdl cas_TelFlowHdl = new TelFlowHdl();
        private readonly TelNberHdl cas_TelNberHdl = new TelNberHdl();

        protected void btn_RchgPhneFlow_Click(object sender, EventArgs e)
        {
            // The declaring type is this page class, so its namespace, not a query value, decides
            // the agent name. If it is null, the empty agent name set below is kept.
            Type typ_PageType = MethodBase.GetCurrentMethod().DeclaringType;
            String[,] arr_AgntName = new String[1, 2] { { "AgntName", string.Empty } };
            // The business type comes from Page.Title, so editing the title in the markup changes
            // what is sent.
            String[,] arr_BussType = cas_BusTypeHdl.Get_BussType(Page.Title);
            // This uses one row, with the name in column 0 and the value in column 1, which is the
            // layout whose [0,1] entry the other pages read. The trade type is always JSAPI here.
            String[,] arr_TadeType = new String[1, 2] { { "TadeType", "JSAPI" } };
            String str_AuzRqst;
            if (typ_PageType != null)
            {
                arr_AgntName = cas_AgtNameHdl.Get_AgntName(typ_PageType.Namespace);
            }
            //生成充值提交脚本
            str_AuzRqst = cas_BtnCtrlHdl.Rcg_PhneFlow(arr_AgntName, arr_BussType, arr_TadeType);        
            //充值流量提交
            Response.Redirect(str_AuzRqst);
        }

        /// <summary>
        /// A request without a referrer gets only the Cls_WebPages output. Validity needs both
        /// descriptions found, where "-1" marks a miss, and a non-zero price. Only then are the
        /// labels filled and Session written, so a failed check leaves earlier Session values in
        /// place.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //设置请求来源过滤条件并重定向地址
            if (Request.UrlReferrer != null)
            {
                //获取参数合法性验证
                String str_FlowType = System.Web.HttpUtility.UrlDecode(Request.QueryString["FlowType"], System.Text.Encoding.UTF8);
                //获取参数合法性验证
                String str_RchgFlow = System.Web.HttpUtility.UrlDecode(Request.QueryString["PhneFlow"], System.Text.Encoding.UTF8);
                //获取充值流量对应价格
                decimal dcm_RchgAmnt = cas_FowPricHdl.Get_AHFowPrc(new String[] { str_FlowType, str_RchgFlow});
                //获取参数合法性验证
                String str_RchgPhne = System.Web.HttpUtility.UrlDecode(Request.QueryString["PhneNber"], System.Text.Encoding.UTF8);
                //获取流量类型描述语句
                String[] arr_FlowType = cas_FowTypeHdl.Get_AHFowTpe(str_FlowType);
                //获取流量大小描述语句
                String[] arr_PhneFlow = cas_TelFlowHdl.Get_AHPhnFow(str_RchgFlow);
                //合法性验证
                if ((arr_FlowType[0] != "-1") && (arr_PhneFlow[0] != "-1") && (!dcm_RchgAmnt.Equals(0.0M)))
                {
                    //合法性验证通过描述信息设置
                    cas_TelNberHdl.Set_PhneNber(lbl_LoadRchgPhne, str_RchgPhne);
                    //合法性验证通过描述信息设置
                    cas_FowTypeHdl.Set_FlowType(lbl_LoadFlowType, arr_FlowType[1]);
                    //合法性验证通过描述信息设置
                    cas_TelFlowHdl.Set_PhneFlow(lbl_LoadRchgFlow, arr_PhneFlow[1]);
                    //合法性验证通过描述信息设置
                    cas_FowPricHdl.Set_FlowPric(lbl_LoadPamtAmnt, new String[] { str_FlowType, str_RchgFlow });
                    
                    //合法性验证通过数据保存
                    Session["FlowType"] = str_FlowType;
                    //合法性验证通过数据保存
                    Session["RchgFlow"] = str_RchgFlow;
                    //合法性验证通过数据保存
                    Session["RchgPhne"] = str_RchgPhne;
                }
                else
                {
                    //生成网页脚本合法性验证失败提示
                    Response.Write(cas_ScpGnrtHdl.Cls_WebPages());
                }
            }
            else
            {
                //生成网页脚本合法性验证失败提示
                Response.Write(cas_ScpGnrtHdl.Cls_WebPages());
            }
        }
    }
}
