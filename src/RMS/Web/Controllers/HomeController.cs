using Microsoft.AspNetCore.Mvc;

namespace RMS.Web.Controllers
{
    public class HomeController : Controller
    {
        // Shows a message handed on by another action (e.g. an error caught there), in an alert of the given type.
        [HttpGet]
        public IActionResult MessageControl(string Message, string type)
        {
            ViewBag.Message = Message;
            ViewBag.Type = type;
            return View();
        }
    }
}
