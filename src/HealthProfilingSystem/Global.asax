<%@ Application Inherits="HealthProfilingSystem.MvcApplication" %>
