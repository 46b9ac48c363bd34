<%@ Page Language="C#" Inherits="TestSDK.SendBrandName" %>
<!DOCTYPE html>
<html>
<head><title>SendBrandName</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbResponse" runat="server" />
    </form>
</body>
</html>
