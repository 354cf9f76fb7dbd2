using Microsoft.AspNetCore.Mvc;

namespace RMS.Web.Controllers
{
    public class HomeController : Controller
    {
        // The landing page after sign-in: its script shows the counts Dashboard/Index answers for the signed-in user.
        [HttpGet]
        public IActionResult Index()
        {
            return View();
        }

        // Shows a message handed on by another action (e.g. an error caught there): the layout shows its Message query in an alert of its type.
        [HttpGet]
        public IActionResult MessageControl()
        {
            return View();
        }
    }
}
