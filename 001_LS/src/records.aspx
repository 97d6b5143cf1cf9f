<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" Inherits="records" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
    Job: <asp:TextBox ID="job" runat="server" />
    Product: <asp:DropDownList ID="product" runat="server">
        <asp:ListItem>A</asp:ListItem>
        <asp:ListItem>B</asp:ListItem>
    </asp:DropDownList>
    <asp:FileUpload ID="FileUploadControl" runat="server" />
    <asp:Button ID="myButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
    <asp:Label ID="StatusLabel" runat="server" />
</asp:Content>
