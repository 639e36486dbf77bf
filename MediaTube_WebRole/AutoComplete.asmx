<%@ WebService Language="C#" CodeBehind="AutoComplete.asmx.cs" Class="MediaTube_WebRole.AutoComplete" %>
