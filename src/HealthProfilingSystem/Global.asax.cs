/*
 * Sets up routing and a resolver that builds AdminController with an ESystemAdmin, then on each
 * authenticated request swaps the principal for one whose only role is the matching user's
 * Usertype.
 */
using System.Security.Principal;
using System.Web.Mvc;
using System.Web.Routing;
using HealthProfilingSystem.Controllers;
using HealthProfilingSystem.Models;

namespace HealthProfilingSystem
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });
            DependencyResolver.SetResolver(
                type => type == typeof(AdminController) ? new AdminController(new ESystemAdmin()) : null,
                type => new object[0]);
        }

        protected void Application_PostAuthenticateRequest()
        {
            if (Request.IsAuthenticated)
                Context.User = new GenericPrincipal(User.Identity, new[] { new SystemDBEntities().Users.Find(int.Parse(User.Identity.Name))?.Usertype });
        }
    }
}
