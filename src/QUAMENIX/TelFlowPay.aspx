<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TelFlowPay.aspx.cs" Inherits="WeChatPamt_PSL.QUAMENIX.TelFlowPay" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta name="viewport" content="width=device-width, initial-scale=1" />
    <title>流量充值</title>
</head>
<body>
    <form id="frm_TelFlowPay" runat="server">
        <p><asp:Label ID="lbl_PrntRchgPhne" runat="server" Text="充值号码：" /><asp:Label ID="lbl_LoadRchgPhne" runat="server" /></p>
        <p><asp:Label ID="lbl_PrntFlowType" runat="server" Text="流量类型：" /><asp:Label ID="lbl_LoadFlowType" runat="server" /></p>
        <p><asp:Label ID="lbl_PrntRchgFlow" runat="server" Text="充值流量：" /><asp:Label ID="lbl_LoadRchgFlow" runat="server" /></p>
        <p><asp:Label ID="lbl_PrntPamtAmnt" runat="server" Text="支付金额：" /><asp:Label ID="lbl_LoadPamtAmnt" runat="server" /></p>
        <asp:Button ID="btn_RchgPhneFlow" runat="server" Text="确认支付" OnClick="btn_RchgPhneFlow_Click" />
    </form>
</body>
</html>
