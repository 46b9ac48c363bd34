<%@ Page Language="C#" Inherits="TestSDK.SendBrandNameOTP" %>
<!DOCTYPE html>
<html>
<head><title>SendBrandNameOTP</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbResponse" runat="server" />
    </form>
</body>
</html>
