/*
 * Builds the WeChat OAuth authorize URL: its redirect_uri is the pay page with agent, business and
 * trade type packed as an XML argument string, and its state is the agent name.
 */
using System;
using System.Web;

using WeChatPamt_DAL;

namespace WeChatPamt_BLL
{
    public class BtnCtrlHdl
    {
        private readonly WebCfgHdl cas_WebCfgHdl = new WebCfgHdl();
        private readonly XmlContHdl cas_XmlContHdl = new XmlContHdl();

        //微信网页授权地址，回调支付页面并携带XML参数
        public String Rcg_PhneFlow(String[,] arr_AgntName, String[,] arr_BussType, String[,] arr_TadeType)
        {
            String str_RdrtUrl = cas_WebCfgHdl.Get_AppSetVal("PayPageUrl") + "?ArgsCont=" + cas_XmlContHdl.Gen_ArgsCont(arr_AgntName, arr_BussType, arr_TadeType);
            // The redirect URL is encoded once more, on top of the two encodings from
            // Gen_ArgsCont.
            return cas_WebCfgHdl.Get_AppSetVal("OAuthUrl") + "?appid=" + cas_WebCfgHdl.Get_AppSetVal("AppId") + "&redirect_uri=" + HttpUtility.UrlEncode(str_RdrtUrl)
                + "&response_type=code&scope=snsapi_base&state=" + arr_AgntName[0, 1] + "#wechat_redirect";
        }
    }
}
