/*
 * Shows the outcome of a payment whose result arrives in the ArgsCont query parameter and, on
 * success, forwards the buyer to the recharge page. The decoded argument is parsed into a result
 * code, agent name and business type. A success image and a redirect carrying the order data kept
 * in Session by the earlier pages come only from a success code with the expected agent and
 * flow-recharge type. A failure code shows the failure image, and other input writes the
 * Cls_WebPages script.
 */
using System;


using WeChatPamt_BLL;


namespace WeChatPamt_PSL
{
    public partial class PayRestRcv : System.Web.UI.Page
    {

        private readonly AgtNameHdl cas_AgtNameHdl = new AgtNameHdl();
        private readonly BusTypeHdl cas_BusTypeHdl = new BusTypeHdl();
        private readonly FalInfoHdl cas_FalInfoHdl = new FalInfoHdl();
        private readonly PayRestHdl cas_PayRestHdl = new PayRestHdl();
        private readonly ScpGnrtHdl cas_ScpGnrtHdl = new ScpGnrtHdl();
        private readonly SucInfoHdl cas_SucInfoHdl = new SucInfoHdl();

        protected void Page_Load(object sender, EventArgs e)
        {
            //获取XML传递过来的参数
            string str_ArgsCont = System.Web.HttpUtility.UrlDecode(Request.QueryString["ArgsCont"], System.Text.Encoding.UTF8); 
            // An absent or blank ArgsCont skips all parsing and goes straight to the Cls_WebPages
            // output.
            if (!string.IsNullOrWhiteSpace(str_ArgsCont))
            {
                //获取支付结果交易代码、支付结果和连接地址
                String[,] arr_PayRest = cas_PayRestHdl.Obt_PamtRest(str_ArgsCont);
                // Row 0, column 1 holds the result code; a null there is handled like an unknown
                // code.
                if (arr_PayRest[0, 1] != null)
                {
                    switch (arr_PayRest[0, 1])
                    {
                        case "PamtSces":
                            //载入打印结果成功状态码
                            cas_SucInfoHdl.Lod_ScesImge(img_PrntPamtRest, "~/Styles/images/Test/Sces_001.jpg");
                            //打印打印结果成功状态码
                            cas_SucInfoHdl.Prn_ScesInfoOrNot(img_PrntPamtRest);
                            //获取跳转代理商名称并与硬编码代理商常量进行比较合法性验证
                            String[,] arr_AgntName = cas_AgtNameHdl.Obt_AgntName(str_ArgsCont);
                            //获取跳转业务类型并与硬编码充值业务常量进行比较合法性验证
                            String[,] arr_BussType = cas_BusTypeHdl.Obt_BussType(str_ArgsCont);
                            //正常网关支付充值场景
                            if((arr_AgntName[0,1]=="QUAMENIX")&&(arr_BussType[0,1]=="FlowRchg"))
                            {
                                // All four Session values must be present. FlowType, RchgFlow and
                                // RchgPhne are set by TelFlowPay and MchOdeNo by PubNberPay, so
                                // arriving here without that flow in the same session ends in the
                                // Cls_WebPages output.
                                if ((Session["FlowType"] != null) && (Session["MchOdeNo"] != null) && (Session["RchgFlow"] != null) && (Session["RchgPhne"] != null))
                                {
                                    //UrlEcode编码Session型参数
                                    String str_FlowType = System.Web.HttpUtility.UrlEncode(Session["FlowType"].ToString(), System.Text.Encoding.UTF8);
                                    // Each value is URL-encoded with UTF-8, so characters such as
                                    // & or = in Session data cannot break the redirect's query
                                    // string.
                                    String str_MchOdeNo = System.Web.HttpUtility.UrlEncode(Session["MchOdeNo"].ToString(), System.Text.Encoding.UTF8);
                                    String str_RchgFlow = System.Web.HttpUtility.UrlEncode(Session["RchgFlow"].ToString(), System.Text.Encoding.UTF8);
                                    String str_RchgPhne = System.Web.HttpUtility.UrlEncode(Session["RchgPhne"].ToString(), System.Text.Encoding.UTF8);
                                    //硬编码常量跳转链接地址方式
                                    Response.Redirect("https://recharge.example/TelFlowRcg.aspx?" + "MchOdeNo=" + str_MchOdeNo + "&" + "RchgPhne=" + str_RchgPhne + "&" + "FlowType=" + str_FlowType + "&" + "RchgFlow=" + str_RchgFlow);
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
          
                            break;

                        // On failure only the image is shown; there is no Session check and no
                        // redirect.
                        case "PamtFail":
                            //载入打印结果失败状态码
                            cas_FalInfoHdl.Lod_FailImge(img_PrntPamtRest, "~/Styles/images/Test/Fail_001.jpg");
                            //打印打印结果失败状态码
                            cas_FalInfoHdl.Prn_FailInfoOrNot(img_PrntPamtRest);
                            break;

                        // Any other code, including an empty string, is handled as a validation
                        // failure.
                        default:
                            //生成网页脚本合法性验证失败提示
                            Response.Write(cas_ScpGnrtHdl.Cls_WebPages());                            
                            break;
                    }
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
