<%@ Application Inherits="VXMLFrameWork.Web.MvcApplication" %>
