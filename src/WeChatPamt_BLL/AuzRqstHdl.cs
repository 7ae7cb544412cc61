/*
 * Exchanges a WeChat web authorization code for the user's openid: builds the access-token URL
 * from appSettings, downloads the JSON reply and looks for an openid key.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

using WeChatPamt_DAL;

namespace WeChatPamt_BLL
{
    public class AuzRqstHdl
    {
        private readonly WebCfgHdl cas_WebCfgHdl = new WebCfgHdl();

        //以授权Code换取openid，成功返回{"1", openid}，失败返回{"0", errmsg}
        public String[] Get_UserFlag(String str_UserCode)
        {
            String str_TokenUrl = cas_WebCfgHdl.Get_AppSetVal("TokenUrl") + "?appid=" + cas_WebCfgHdl.Get_AppSetVal("AppId") + "&secret=" + cas_WebCfgHdl.Get_AppSetVal("AppSecret")
                + "&code=" + HttpUtility.UrlEncode(str_UserCode) + "&grant_type=authorization_code";
            using (WebClient wcl_TokenRqst = new WebClient { Encoding = Encoding.UTF8 })
            {
                Dictionary<String, Object> dic_TokenRest = new JavaScriptSerializer().Deserialize<Dictionary<String, Object>>(wcl_TokenRqst.DownloadString(str_TokenUrl));
                Object obj_OpenId, obj_ErorMsge;
                dic_TokenRest.TryGetValue("errmsg", out obj_ErorMsge);
                // Only the presence of openid decides success; otherwise errmsg goes back through
                // Convert.ToString, which gives empty text when errmsg is absent too. A failed
                // download throws rather than returning {"0", ...}.
                return dic_TokenRest.TryGetValue("openid", out obj_OpenId) ? new String[] { "1", obj_OpenId.ToString() } : new String[] { "0", Convert.ToString(obj_ErorMsge) };
            }
        }
    }
}
