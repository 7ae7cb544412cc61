/*
 * Answers a WeChat Pay asynchronous notification. The posted XML body is parsed into a sorted
 * dictionary and a signature is computed over it with the merchant key. The reply XML reports
 * SUCCESS only when the posted sign matches; nothing else is done with the notification's
 * contents.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Senparc.Weixin.MP.TenPayLibV3;
using WeChatPamt_BLL;
using WeChatPamt_DAL;

namespace WeChatPamt_PSL
{
    public partial class AsyncNotifyReceiver : System.Web.UI.Page
    {

        private readonly OdePamtHdl cas_OdePamtHdl = new OdePamtHdl();
        private readonly TPLAttrHdl cas_TPLAttrHdl = new TPLAttrHdl();
        private readonly XmlContHdl cas_XmlContHdl = new XmlContHdl();

        protected void Page_Load(object sender, EventArgs e)
        {
            //读取微信支付通知并以商户密钥验证签名
            SortedDictionary<String, String> dic_NtfyCont = cas_XmlContHdl.Obt_XmlDict(new StreamReader(Request.InputStream).ReadToEnd());
            cas_TPLAttrHdl.Ini_TnPaInfo();
            TenPayV3Info tpv_TnPaInfo = cas_TPLAttrHdl.TnPaInfo;
            // A body with no sign entry fails without computing a signature; otherwise the posted
            // value must equal the computed one exactly.
            bool bln_SignPass = dic_NtfyCont.ContainsKey("sign") && (dic_NtfyCont["sign"] == cas_OdePamtHdl.Gen_PamtSign(dic_NtfyCont, tpv_TnPaInfo.Key));
            //仅回复通知结果
            Response.Clear();
            Response.Write(cas_XmlContHdl.Gen_XmlCont(new SortedDictionary<String, String> { { "return_code", bln_SignPass ? "SUCCESS" : "FAIL" }, { "return_msg", bln_SignPass ? "OK" : "签名失败" } }));
            Response.End();
        }

    }
}
