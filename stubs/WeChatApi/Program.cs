// 替身（stand-in）：微信服务器（网页授权与微信支付统一下单），本机 127.0.0.1:18090，仅供开发与测试
// 用法：dotnet WeChatApi.dll src/Web.config（读取其中 AppId、AppSecret、MchId、Key）
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml.Linq;

var dic_AppSett = XElement.Load(args[0]).Descendants("add").ToDictionary(xel => (string)xel.Attribute("key"), xel => (string)xel.Attribute("value"));
var set_UserCode = new HashSet<string>();
var lsn_WeChatApi = new HttpListener();
lsn_WeChatApi.Prefixes.Add("http://127.0.0.1:18090/");
lsn_WeChatApi.Start();
while (true)
{
    var ctx_Rqst = lsn_WeChatApi.GetContext();
    var qry_Rqst = ctx_Rqst.Request.QueryString;
    string str_Rply = "";
    switch (ctx_Rqst.Request.Url.AbsolutePath)
    {
        case "/connect/oauth2/authorize":
            // 授权后带一次性 code 与 state 回调
            string str_UserCode = Guid.NewGuid().ToString("N");
            set_UserCode.Add(str_UserCode);
            string str_RdrtUrl = qry_Rqst["redirect_uri"];
            // Redirects at once with a fresh code and never checks appid, scope or the redirect
            // domain, which the real WeChat authorize endpoint does.
            ctx_Rqst.Response.Redirect(str_RdrtUrl + (str_RdrtUrl.Contains('?') ? "&" : "?") + "code=" + str_UserCode + "&state=" + HttpUtility.UrlEncode(qry_Rqst["state"]));
            break;
        case "/sns/oauth2/access_token":
            bool bln_CodePass = qry_Rqst["appid"] == dic_AppSett["AppId"] && qry_Rqst["secret"] == dic_AppSett["AppSecret"] && set_UserCode.Remove(qry_Rqst["code"] ?? "");
            // Unlike the real reply, success carries no refresh_token, and a code never expires
            // until it is used.
            str_Rply = bln_CodePass
                ? $"{{\"access_token\":\"{Guid.NewGuid():N}\",\"expires_in\":7200,\"openid\":\"o{Guid.NewGuid():N}\",\"scope\":\"snsapi_base\"}}"
                : "{\"errcode\":40029,\"errmsg\":\"invalid code\"}";
            break;
        case "/pay/unifiedorder":
            var dic_OderCont = new SortedDictionary<string, string>(StringComparer.Ordinal);
            try { foreach (var xel_Node in XElement.Load(ctx_Rqst.Request.InputStream).Elements()) dic_OderCont[xel_Node.Name.LocalName] = xel_Node.Value; } catch (Exception) { }
            string[] arr_MustName = { "appid", "mch_id", "nonce_str", "body", "out_trade_no", "total_fee", "spbill_create_ip", "notify_url", "trade_type", "sign" };
            string str_LackName = arr_MustName.Concat(dic_OderCont.GetValueOrDefault("trade_type") == "JSAPI" ? new[] { "openid" } : new string[0]).FirstOrDefault(str_Name => string.IsNullOrEmpty(dic_OderCont.GetValueOrDefault(str_Name)));
            string str_SignCont = string.Join("&", dic_OderCont.Where(kvp => kvp.Key != "sign" && kvp.Value != "").Select(kvp => kvp.Key + "=" + kvp.Value)) + "&key=" + dic_AppSett["Key"];
            string str_ErorMsge = str_LackName != null ? "missing " + str_LackName
                : dic_OderCont["appid"] != dic_AppSett["AppId"] ? "invalid appid"
                : dic_OderCont["mch_id"] != dic_AppSett["MchId"] ? "invalid mch_id"
                : dic_OderCont["sign"] != Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(str_SignCont))) ? "invalid sign" : null;
            Console.WriteLine("unifiedorder total_fee=" + dic_OderCont.GetValueOrDefault("total_fee") + " " + str_ErorMsge);
            // Unlike the real unifiedorder reply, success here is unsigned and lacks appid, mch_id
            // and nonce_str.
            str_Rply = str_ErorMsge != null
                ? $"<xml><return_code>FAIL</return_code><return_msg>{str_ErorMsge}</return_msg></xml>"
                : $"<xml><return_code>SUCCESS</return_code><return_msg>OK</return_msg><result_code>SUCCESS</result_code><prepay_id>wx{DateTime.Now:yyyyMMddHHmmss}{Guid.NewGuid():N}</prepay_id></xml>";
            break;
        default:
            ctx_Rqst.Response.StatusCode = 404;
            break;
    }
    byte[] byt_Rply = Encoding.UTF8.GetBytes(str_Rply);
    ctx_Rqst.Response.OutputStream.Write(byt_Rply);
    ctx_Rqst.Response.Close();
}
