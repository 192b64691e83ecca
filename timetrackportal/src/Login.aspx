<%@ Page Language="C#" Inherits="time.track.portal.Login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>TimeTrack</title><style>body { font-family: sans-serif; margin: 2em; } td { padding: 4px; }</style></head>
<body>
  <form id="form1" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Portal, Login %>" /></h2>
    <p><asp:Label ID="Message" runat="server" ForeColor="#c9302c" /></p>
    <table>
      <tr><td><asp:Literal runat="server" Text="<%$ Resources:Portal, Language %>" /></td><td>
        <asp:DropDownList ID="Language" runat="server" AutoPostBack="true">
          <asp:ListItem Value="pt-PT" Text="Português" />
          <asp:ListItem Value="en-GB" Text="English" />
          <asp:ListItem Value="fr-FR" Text="Français" />
          <asp:ListItem Value="es-ES" Text="Español" />
        </asp:DropDownList></td></tr>
      <tr><td><asp:Literal runat="server" Text="<%$ Resources:Portal, UserName %>" /></td><td><asp:TextBox ID="UserName" runat="server" /></td></tr>
      <tr><td><asp:Literal runat="server" Text="<%$ Resources:Portal, Password %>" /></td><td><asp:TextBox ID="Password" runat="server" TextMode="Password" /></td></tr>
    </table>
    <asp:Button ID="LoginButton" runat="server" Text="<%$ Resources:Portal, Login %>" OnClick="LoginButton_Click" />
  </form>
</body>
</html>
