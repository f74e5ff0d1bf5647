/*
 * Serves the public pages and the login check. AuthenticateUser compares the posted credentials
 * with stored User rows, sets a forms-authentication cookie whose name is the user's Id, and
 * redirects by user type to the admin, doctor or patient home. The doctor and patient pages
 * compare that cookie name with the id in their route. Any failure stores a message in TempData
 * and redirects to Login.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Helpers;
using System.Web.Security;
using HealthProfilingSystem.Models;

namespace HealthProfilingSystem.Controllers
{
    public class HomeController : Controller
    {
        private SystemDBEntities db = new SystemDBEntities();

        public ActionResult Index()
        {
            return View();
        }



        [HttpPost]
        public ActionResult AuthenticateUser(HealthProfilingSystem.Models.User us)
        {
            string username = us.Username;
            string password = us.Password;
            string msg = "ok";
            var user = new User();
            // Copies every stored user into memory; the loop below acts on the first username that
            // matches exactly, since Equals is case-sensitive.
            var users = from userss in db.Users.ToArray()
                        select new User
                        {
                            Id = userss.Id,
                            Username = userss.Username,
                            Password = userss.Password,
                            Usertype = userss.Usertype
                        };
            foreach (var value in users)
            {
                if(value.Username.Equals(username))
                {
                    // An absent password is checked as an empty string.
                    if(Crypto.VerifyHashedPassword(value.Password, password ?? ""))
                    {
                        // Non-persistent cookie whose name is the user Id string, which DoctorHome
                        // and PatientHome compare with their id parameter.
                        FormsAuthentication.SetAuthCookie(value.Id.ToString(), false);

                        msg = value.Usertype;
                        ViewBag.msg = msg;

                        // A user type other than these three returns nothing here, so the loop
                        // moves on and, with no later match, ends in the "Username does not exist"
                        // message.
                        if (value.Usertype.Equals("Admin"))
                        {
                            return RedirectToAction("AdminHome","Admin");

                        }
                        else if (value.Usertype.Equals("Doctor"))
                        {
                            int id = value.Id;
                            return RedirectToAction("DoctorHome","Doctor",new {id = id});

                        }
                        else if (value.Usertype.Equals("Patient"))
                        {
                            int id = value.Id;
                            return RedirectToAction("PatientHome","Patient", new { id = id });

                        }
                      
                    }
                    else
                    {
                        // A wrong password stops at the first user with that name; later rows are
                        // not checked.
                        msg = "Login failed! Invalid Password!";
                        TempData["errormessage"] = msg;
                        return RedirectToAction("Login","Home");
                    }
                }


            }
            msg = "Login failed! Username does not exist!";
            TempData["errormessage"] = msg;
              return RedirectToAction("Login", "Home");

        }





        public ActionResult About()
        {
            return View();
        }

        public ActionResult Contact()
        {
            return View();
        }

        public ActionResult Login()
        {
            return View();
        }

        public ActionResult Register()
        {
            return View();
        }
    }
}
