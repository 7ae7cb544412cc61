/*
 * Builds the WeChat Pay request for a recharge after the user returns from authorization with a
 * code. The code is exchanged for a user flag, and the price is looked up from the flow type and
 * size that TelFlowPay left in Session. A merchant order number, trade type and prepay id are then
 * derived from ArgsCont and the payment settings. On success the generated script is written out
 * and the order number is stored in Session for PayRestRcv. After the referrer check, each failure
 * shows the system-error image.
 */
using System;

using Senparc.Weixin.MP.TenPayLibV3;
using TelRchgSys_BLL;
using WeChatPamt_BLL;
using WeChatPamt_DAL;


namespace WeChatPamt_PSL
{
    public partial class PubNberPay : System.Web.UI.Page
    {

        private readonly AgtNameHdl cas_AgtNameHdl = new AgtNameHdl();
        private readonly AuzRqstHdl cas_AuzRqstHdl = new AuzRqstHdl();
        private readonly BusTypeHdl cas_BusTypeHdl = new BusTypeHdl();
        private readonly FowPricHdl cas_FowPricHdl = new FowPricHdl();
        private readonly MchOdNoHdl cas_MchOdNoHdl = new MchOdNoHdl();
        private readonly OdePamtHdl cas_OdePamtHdl = new OdePamtHdl();
        private readonly ScpGnrtHdl cas_ScpGnrtHdl = new ScpGnrtHdl();
        private readonly SysErorHdl cas_SysErorHdl = new SysErorHdl();
        private readonly TadTypeHdl cas_TadTypeHdl = new TadTypeHdl();
        private readonly TPLAttrHdl cas_TPLAttrHdl = new TPLAttrHdl();

        protected void Page_Load(object sender, EventArgs e)
        {
            //验证是否来自微信服务器的访问，如果是则进入支付页面，否则跳转到授权页面
            if (Request.UrlReferrer != null)
            {
                //获取用户Code
                String str_UserCode = System.Web.HttpUtility.UrlDecode(Request.QueryString["code"], System.Text.Encoding.UTF8);
                //获取用户标记
                String[] arr_UserFlag = cas_AuzRqstHdl.Get_UserFlag(str_UserCode);
                // arr_UserFlag[0] is a status, and only "1" continues; arr_UserFlag[1] is passed
                // on as the last argument to Gen_PrePayId.
                switch (arr_UserFlag[0])
                {
                    case "1":
                        // This is left unassigned here. The else branch below breaks out of the
                        // switch, so the compiler accepts the read in the amount check.
                        decimal dcm_RchgAmnt;
                        if ((Session["FlowType"] != null) && (Session["RchgFlow"] != null))
                        {
                            //获取充值内容Session数组
                            String[] arr_RchgFlow = new String[2] { Session["FlowType"].ToString(), Session["RchgFlow"].ToString() };
                            //获取充值价格
                            dcm_RchgAmnt = cas_FowPricHdl.Get_AHFowPrc(arr_RchgFlow);
                        }
                        else
                        {
                            //打印系统错误程式描述
                            cas_SysErorHdl.Prn_StemErorOrNot(img_PrntStemEror);
                            break;
                        }
                        // A zero price is treated as an unknown flow combination. Decimal equality
                        // compares by value, so 0.00M is rejected too.
                        if (!dcm_RchgAmnt.Equals(0.0M))
                        {
                            //获取参数
                            String str_ArgsCont = System.Web.HttpUtility.UrlDecode(Request.QueryString["ArgsCont"], System.Text.Encoding.UTF8);
                            //获取跳转代理商名称并与硬编码代理商常量进行比较合法性验证
                            String[,] arr_AgntName = cas_AgtNameHdl.Obt_AgntName(str_ArgsCont);
                            //获取跳转业务类型并与硬编码充值业务常量进行比较合法性验证
                            String[,] arr_BussType = cas_BusTypeHdl.Obt_BussType(str_ArgsCont);
                            //获取商户订单号
                            String str_MchOdeNo = cas_MchOdNoHdl.Gen_MchOdeNo(arr_AgntName[0, 1], arr_BussType[0, 1]);
                            //获取交易类型
                            String[,] arr_TadeType = cas_TadTypeHdl.Obt_TadeType(str_ArgsCont);
                            //支付有效信息初始化
                            cas_TPLAttrHdl.Ini_TnPaInfo();
                            //获取支付有效的信息
                            TenPayV3Info tpv_TnPaInfo = cas_TPLAttrHdl.TnPaInfo;
                            //生成预支付回话标示
                            String[] arr_PreTransID = cas_OdePamtHdl.Gen_PrePayId(tpv_TnPaInfo, dcm_RchgAmnt, str_MchOdeNo, arr_TadeType[0, 1], arr_UserFlag[1]);
                            // arr_PreTransID[0] is "1" on success, and the id in arr_PreTransID[1]
                            // is used to build the order.
                            switch (arr_PreTransID[0])
                            {
                                case "1":
                                    //生成网关支付订单
                                    String str_PamtOder = cas_OdePamtHdl.Gen_PamtOder(tpv_TnPaInfo, arr_PreTransID[1]);
                                    //提交请求到微信支付处理硬编码NameSpace等参数常量
                                    String str_NeedPrnt = cas_ScpGnrtHdl.Set_PamtRqst(arr_AgntName, arr_BussType, str_PamtOder);
                                    
                                    // This is stored only after a prepay id was obtained.
                                    // PayRestRcv needs MchOdeNo along with the three values from
                                    // TelFlowPay, so it redirects only for orders that got this
                                    // far.
                                    Session["MchOdeNo"] = str_MchOdeNo;

                                    //提交支付
                                    Response.Write(str_NeedPrnt);
                                    break;

                                // Any other status from Gen_PrePayId shows the error image and
                                // writes no payment script.
                                default:
                                    //打印系统错误程式描述
                                    cas_SysErorHdl.Prn_StemErorOrNot(img_PrntStemEror);
                                    break;
                            }
                        }
                        else
                        {
                            //打印系统错误程式描述
                            cas_SysErorHdl.Prn_StemErorOrNot(img_PrntStemEror);
                        }
                        break;

                    // Any user flag status other than "1" shows the error image without reading
                    // Session.
                    default:
                        //打印系统错误程式描述
                        cas_SysErorHdl.Prn_StemErorOrNot(img_PrntStemEror);
                        break;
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
