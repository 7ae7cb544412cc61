<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PubNberPay.aspx.cs" Inherits="WeChatPamt_PSL.PubNberPay" %>
<!DOCTYPE html>
<html>
<body>
    <form id="frm_PubNberPay" runat="server">
        <asp:Image ID="img_PrntStemEror" runat="server" ImageUrl="~/Styles/images/Test/Eror_001.jpg" Visible="false" />
    </form>
</body>
</html>
