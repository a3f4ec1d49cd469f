<%@ Application Codebehind="Global.asax.cs" Inherits="Petrol_Bunk.MvcApplication" Language="C#" %>
