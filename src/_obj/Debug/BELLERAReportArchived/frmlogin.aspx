<%@ Page Language="C#" Inherits="frmLogin" %>
<html>
<head id="Head1" runat="server"><title>Login</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager runat="server" />
<asp:Label ID="Label1" runat="server" Text="Login" />
<asp:Label ID="Label2" runat="server" Text="User" />
<asp:TextBox ID="txtuser" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Password" />
<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" />
</form>
</body>
</html>
