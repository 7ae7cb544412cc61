// 端到端测试：host/run test 启动站点与微信替身后运行
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;
using Xunit;

public class PageFlowTest
{
    /// <summary>
    /// One Anhui order of type 1 and size 30, which the price table prices at 5.00, placed under
    /// QUAMENIX, which later appears as AgntName.
    /// </summary>
    const string str_FlowPage = "QUAMENIX/TelFlowPay.aspx?FlowType=1&PhneFlow=30&PhneNber=13800000000";
    /// <summary>
    /// Text of the close-page script, used to detect a rejected request.
    /// </summary>
    const string str_ClosPage = "window.close()";

    // 一个访客：不自动跳转，共用一个Cookie容器
    readonly HttpClient hcl_Visitor = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:18080/") };

    // 带Referer请求，如同从链接打开
    Task<HttpResponseMessage> Send(HttpMethod mtd_Rqst, string str_PageUrl, HttpContent hct_Body = null)
    {
        var msg_Rqst = new HttpRequestMessage(mtd_Rqst, str_PageUrl) { Content = hct_Body };
        msg_Rqst.Headers.Referrer = hcl_Visitor.BaseAddress;
        return hcl_Visitor.SendAsync(msg_Rqst);
    }

    async Task<string> GetText(string str_PageUrl) => await (await Send(HttpMethod.Get, str_PageUrl)).Content.ReadAsStringAsync();

    // 打开充值页并点击确认支付
    async Task<HttpResponseMessage> ClickPay()
    {
        // Copies the hidden ASP.NET fields, whose names start with two underscores (such as view
        // state), so the postback is accepted.
        var dic_FormCont = Regex.Matches(await GetText(str_FlowPage), "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"").ToDictionary(mch => mch.Groups[1].Value, mch => mch.Groups[2].Value);
        // Posting the button's name with its text makes the page raise that button's click.
        dic_FormCont["btn_RchgPhneFlow"] = "确认支付";
        return await Send(HttpMethod.Post, str_FlowPage, new FormUrlEncodedContent(dic_FormCont));
    }

    // 经替身授权回到支付页
    async Task<string> OpenPayPage() => await GetText((await hcl_Visitor.GetAsync((await ClickPay()).Headers.Location)).Headers.Location.ToString());

    [Fact]
    public async Task TelFlowPay_ShowsOrderOrClosesPage()
    {
        string str_PageCont = await GetText(str_FlowPage);
        // For {1, 30} the page shows the number, the type text for code 1, the size text and the
        // price.
        foreach (string str_ShowText in new[] { "13800000000", "全国流量", "30M", "5.00元" }) Assert.Contains(str_ShowText, str_PageCont);
        // Type code 7 is not in the code table, so the page should close.
        Assert.Contains(str_ClosPage, await GetText(str_FlowPage.Replace("FlowType=1", "FlowType=7")));
    }

    [Fact]
    public async Task TelFlowPay_ButtonRedirectsToAuthorize()
    {
        var rsp_Click = await ClickPay();
        // Auto-redirect is off, so the 302 toward the local WeChat server at port 18090 stays
        // visible.
        Assert.Equal(HttpStatusCode.Found, rsp_Click.StatusCode);
        Assert.StartsWith("http://127.0.0.1:18090/connect/oauth2/authorize?", rsp_Click.Headers.Location.ToString());
        var uri_Back = new Uri(HttpUtility.ParseQueryString(rsp_Click.Headers.Location.Query)["redirect_uri"]);
        // ParseQueryString decodes each query level once, and UrlDecode removes the last layer:
        // three layers in all, two from Gen_ArgsCont and one from redirect_uri.
        var xel_ArgsCont = XElement.Parse(HttpUtility.UrlDecode(HttpUtility.ParseQueryString(uri_Back.Query)["ArgsCont"]));
        Assert.Equal(new[] { "QUAMENIX", "FlowRchg", "JSAPI" }, new[] { "AgntName", "BussType", "TadeType" }.Select(str_Name => (string)xel_ArgsCont.Element(str_Name)));
    }

    [Fact]
    public async Task PubNberPay_WritesPaymentScriptOrError()
    {
        // Reaching the pay page runs authorize, code exchange and unified order, ending in a
        // script with a prepay_id and a 32-digit uppercase sign.
        Assert.Matches("getBrandWCPayRequest.*\"package\":\"prepay_id=wx\\w+\".*\"paySign\":\"[0-9A-F]{32}\"", await OpenPayPage());
        // 按价格表下单：30M全国流量5.00元即500分（替身日志）
        Assert.Contains("total_fee=500 ", File.ReadAllText(AppContext.BaseDirectory + "../../../../obj/WeChatApi.log"));
        // A code that was never issued fails the exchange, so the page shows the error image.
        Assert.Contains("Eror_001.jpg", await GetText("PubNberPay.aspx?code=never-issued"));
    }

    [Fact]
    public async Task PayRestRcv_HandsOnOrShowsFailure()
    {
        // Groups 1 and 2 capture the success and the failure argument strings from the pay script.
        var mch_PamtRest = Regex.Match(await OpenPayPage(), "'get_brand_wcpay_request:ok'\\?'([^']*)':'([^']*)'");
        var rsp_Sces = await Send(HttpMethod.Get, "PayRestRcv.aspx?ArgsCont=" + mch_PamtRest.Groups[1].Value);
        // Success hands on to the recharge site with an order number built by Gen_MchOdeNo, plus
        // the phone, type and size.
        Assert.Matches("^https://recharge.example/TelFlowRcg.aspx\\?MchOdeNo=QUAMENIXFlowRchg\\d+&RchgPhne=13800000000&FlowType=1&RchgFlow=30$", rsp_Sces.Headers.Location.ToString());
        Assert.Contains("Fail_001.jpg", await GetText("PayRestRcv.aspx?ArgsCont=" + mch_PamtRest.Groups[2].Value));
        // A bare ArgsCont that is not XML is rejected with the close script.
        Assert.Contains(str_ClosPage, await GetText("PayRestRcv.aspx?ArgsCont=PamtSces"));
    }

    [Fact]
    public async Task AsyncNotifyReceiver_ChecksSign()
    {
        // Reads the merchant key from the site's Web.config, so the test can sign the way WeChat
        // does.
        string str_MchtKey = XElement.Load(AppContext.BaseDirectory + "../../../../src/Web.config").Descendants("add").Single(xel => (string)xel.Attribute("key") == "Key").Attribute("value").Value;
        var dic_NtfyCont = new SortedDictionary<string, string>(StringComparer.Ordinal) { ["out_trade_no"] = "QUAMENIXFlowRchg1", ["result_code"] = "SUCCESS", ["total_fee"] = "500" };
        // Signs as Gen_PamtSign does: ordinal key order, "&key=" appended, uppercase MD5 hex.
        dic_NtfyCont["sign"] = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(string.Join("&", dic_NtfyCont.Select(kvp => kvp.Key + "=" + kvp.Value)) + "&key=" + str_MchtKey)));
        async Task<string> PostNotify() => await (await Send(HttpMethod.Post, "AsyncNotifyReceiver.aspx", new StringContent(new XElement("xml", dic_NtfyCont.Select(kvp => new XElement(kvp.Key, kvp.Value))).ToString()))).Content.ReadAsStringAsync();
        Assert.Equal("<xml><return_code>SUCCESS</return_code><return_msg>OK</return_msg></xml>", await PostNotify());
        // Changing total_fee after signing must make the sign check fail.
        dic_NtfyCont["total_fee"] = "1";
        Assert.Contains("<return_code>FAIL</return_code>", await PostNotify());
    }
}
