<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AsyncNotifyReceiver.aspx.cs" Inherits="WeChatPamt_PSL.AsyncNotifyReceiver" %>
<!DOCTYPE html>
<html>
<body>
    <form id="frm_AsyNtfyRcv" runat="server">
    </form>
</body>
</html>
