<%@ Page Language="C#" Inherits="TestSDK.SendBrandNameAds" %>
<!DOCTYPE html>
<html>
<head><title>SendBrandNameAds</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbResponse" runat="server" />
    </form>
</body>
</html>
