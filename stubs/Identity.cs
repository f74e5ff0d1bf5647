// Stand-in for ASP.NET Identity (Microsoft.AspNet.Identity, not served here): only the members
// that ApplicationUser calls. CreateIdentityAsync builds the user's ClaimsIdentity.
using System;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityUser
    {
        public string Id { get; set; } = Guid.NewGuid().ToString();
        public string UserName { get; set; }
    }
}

namespace Microsoft.AspNet.Identity
{
    public static class DefaultAuthenticationTypes
    {
        public const string ApplicationCookie = "ApplicationCookie";
    }

    public class UserManager<TUser> where TUser : EntityFramework.IdentityUser
    {
        public Task<ClaimsIdentity> CreateIdentityAsync(TUser user, string authenticationType)
        {
            // Only id and name claims here; the real UserManager also adds identity-provider,
            // security-stamp and store role claims.
            var claims = new[] { new Claim(ClaimTypes.NameIdentifier, user.Id), new Claim(ClaimTypes.Name, user.UserName) };
            return Task.FromResult(new ClaimsIdentity(claims, authenticationType));
        }
    }
}
