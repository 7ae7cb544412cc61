/*
 * Handles the WeChat Pay steps. It signs parameter sets with MD5. It places a unified order by
 * posting signed XML to the OrderUrl setting and reading prepay_id from the XML reply. It then
 * builds the signed JSON for the page's JSAPI pay call. Gen_PrePayId has to succeed first, because
 * Gen_PamtOder needs its prepay_id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

using Senparc.Weixin.MP.TenPayLibV3;
using WeChatPamt_DAL;

namespace WeChatPamt_BLL
{
    public class OdePamtHdl
    {
        private readonly WebCfgHdl cas_WebCfgHdl = new WebCfgHdl();
        private readonly XmlContHdl cas_XmlContHdl = new XmlContHdl();

        //微信支付MD5签名：非空字段按键名排序（字典已排序），末尾接商户密钥，大写十六进制
        public String Gen_PamtSign(SortedDictionary<String, String> dic_SignCont, String str_MchtKey)
        {
            // Keys come out in the dictionary's order, which the callers here make ordinal; sign
            // itself and empty values are left out, so {a=1, b=, c=3} hashes "a=1&c=3&key=K".
            String str_SignCont = String.Join("&", dic_SignCont.Where(kvp_SignNode => kvp_SignNode.Key != "sign" && !String.IsNullOrEmpty(kvp_SignNode.Value))
                .Select(kvp_SignNode => kvp_SignNode.Key + "=" + kvp_SignNode.Value)) + "&key=" + str_MchtKey;
            using (MD5 md5_SignHash = MD5.Create())
            {
                // Each hash byte becomes two uppercase hex digits, 32 characters in all.
                return String.Concat(md5_SignHash.ComputeHash(Encoding.UTF8.GetBytes(str_SignCont)).Select(byt_HashByte => byt_HashByte.ToString("X2")));
            }
        }

        //统一下单，成功返回{"1", prepay_id}，失败返回{"0", 错误描述}
        public String[] Gen_PrePayId(TenPayV3Info tpv_TnPaInfo, decimal dcm_RchgAmnt, String str_MchOdeNo, String str_TadeType, String str_OpenId)
        {
            // total_fee is in fen and the cast truncates: 5.00 gives 500, 0.005 gives 0.
            // spbill_create_ip needs a current HTTP request.
            SortedDictionary<String, String> dic_OderCont = new SortedDictionary<String, String>(StringComparer.Ordinal)
            {
                { "appid", tpv_TnPaInfo.AppId }, { "mch_id", tpv_TnPaInfo.MchId }, { "nonce_str", Guid.NewGuid().ToString("N") }, { "body", "流量充值" },
                { "out_trade_no", str_MchOdeNo }, { "total_fee", ((int)(dcm_RchgAmnt * 100)).ToString() }, { "spbill_create_ip", HttpContext.Current.Request.UserHostAddress },
                { "notify_url", tpv_TnPaInfo.TenPayV3Notify }, { "trade_type", str_TadeType }, { "openid", str_OpenId }
            };
            // Signed only after every other field is in; Gen_PamtSign skips the sign key itself.
            dic_OderCont["sign"] = Gen_PamtSign(dic_OderCont, tpv_TnPaInfo.Key);
            using (WebClient wcl_OderRqst = new WebClient { Encoding = Encoding.UTF8 })
            {
                // A reply that is not XML gives an empty dictionary, so the result is {"0", null}.
                SortedDictionary<String, String> dic_OderRest = cas_XmlContHdl.Obt_XmlDict(wcl_OderRqst.UploadString(cas_WebCfgHdl.Get_AppSetVal("OrderUrl"), cas_XmlContHdl.Gen_XmlCont(dic_OderCont)));
                String str_PrePayId, str_ErorMsge;
                dic_OderRest.TryGetValue("return_msg", out str_ErorMsge);
                return dic_OderRest.TryGetValue("prepay_id", out str_PrePayId) ? new String[] { "1", str_PrePayId } : new String[] { "0", str_ErorMsge };
            }
        }

        //网页端调起支付的JSAPI参数
        public String Gen_PamtOder(TenPayV3Info tpv_TnPaInfo, String str_PrePayId)
        {
            SortedDictionary<String, String> dic_PamtOder = new SortedDictionary<String, String>(StringComparer.Ordinal)
            {
                { "appId", tpv_TnPaInfo.AppId }, { "timeStamp", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString() }, { "nonceStr", Guid.NewGuid().ToString("N") },
                { "package", "prepay_id=" + str_PrePayId }, { "signType", "MD5" }
            };
            // The pay sign covers appId, nonceStr, package, signType and timeStamp in ordinal
            // order.
            dic_PamtOder["paySign"] = Gen_PamtSign(dic_PamtOder, tpv_TnPaInfo.Key);
            return new JavaScriptSerializer().Serialize(dic_PamtOder);
        }
    }
}
