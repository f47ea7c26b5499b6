<%@ Page Language="C#" Inherits="Redeem_RedeemManagement" %>
<form runat="server">
<asp:Label ID="lbError" runat="server" />
<asp:LinkButton ID="linkAddRedeemData" runat="server" Text="Add" />
<asp:DropDownList ID="ddListStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddListStatus_SelectedIndexChanged" />
<asp:Label ID="lbTable" runat="server" />
</form>
