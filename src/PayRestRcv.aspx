<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PayRestRcv.aspx.cs" Inherits="WeChatPamt_PSL.PayRestRcv" %>
<!DOCTYPE html>
<html>
<body>
    <form id="frm_PayRestRcv" runat="server">
        <asp:Image ID="img_PrntPamtRest" runat="server" Visible="false" />
    </form>
</body>
</html>
