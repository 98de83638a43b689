<%-- Sign-in stand-in --%>
<% Session["userid"] = Request["UserID"]; %>
