/*
 * Shows a doctor's home page only when the route id equals the logged-in user's Id, then loads the
 * Doctor linked to that user; First throws when none exists.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using HealthProfilingSystem.Models;
namespace HealthProfilingSystem.Controllers
{
    public class DoctorController : Controller
    {
        private SystemDBEntities db = new SystemDBEntities();
        // GET: Doctor
        public ActionResult DoctorHome(int id)
        {
            if (User.Identity.Name != id.ToString()) return new HttpUnauthorizedResult();
            var query = db.Doctors.First(x => x.User_id == id);
            return View(query);
        }
    }
}
