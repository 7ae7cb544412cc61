/*
 * Produces inline page scripts. One alerts and closes the page. The other invokes WeChat's JSAPI
 * pay, then opens PayRestRcv.aspx with a success or a failure argument string.
 */
using System;

namespace WeChatPamt_BLL
{
    public class ScpGnrtHdl
    {
        private readonly XmlContHdl cas_XmlContHdl = new XmlContHdl();

        //提示非法请求并关闭页面
        public String Cls_WebPages()
        {
            return "<script type=\"text/javascript\">alert('非法请求，页面即将关闭');window.opener=null;window.close();</script>";
        }

        //调起微信支付，完成后携带支付结果打开结果页面
        public String Set_PamtRqst(String[,] arr_AgntName, String[,] arr_BussType, String str_PamtOder)
        {
            String str_PamtSces = cas_XmlContHdl.Gen_ArgsCont(arr_AgntName, arr_BussType, new String[1, 2] { { "PamtRest", "PamtSces" } });
            String str_PamtFail = cas_XmlContHdl.Gen_ArgsCont(arr_AgntName, arr_BussType, new String[1, 2] { { "PamtRest", "PamtFail" } });
            // Only a res.err_msg of get_brand_wcpay_request:ok selects the success string; a
            // cancel or an error selects failure. If the bridge is not loaded yet, the call waits
            // for WeixinJSBridgeReady.
            return "<script type=\"text/javascript\">function onBridgeReady(){WeixinJSBridge.invoke('getBrandWCPayRequest'," + str_PamtOder
                + ",function(res){window.location.href='PayRestRcv.aspx?ArgsCont='+(res.err_msg=='get_brand_wcpay_request:ok'?'" + str_PamtSces + "':'" + str_PamtFail + "');});}"
                + "if(typeof WeixinJSBridge=='undefined'){document.addEventListener('WeixinJSBridgeReady',onBridgeReady,false);}else{onBridgeReady();}</script>";
        }
    }
}
