<%@ Application Language="C#" Inherits="TestSDK.Global" %>
