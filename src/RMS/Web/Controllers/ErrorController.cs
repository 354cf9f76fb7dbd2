/*
 * Renders the error pages, PermissionDenied among them, to which ComplaintController.List
 * redirects; each action returns its default view, and anonymous access lets signed-out users
 * reach them.
 */
using Grpc.Net.Client;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RMS.Utility.CONSTANT;
using RMS.Utility.Models;

namespace RMS.Web.Controllers
{
    [AllowAnonymous]
    public class ErrorController : Controller
    {
        [HttpGet]
        public IActionResult PermissionDenied(string msg, string Status)
        {
            return View();
        }
        /// <summary>
        /// Answers both GET and POST.
        /// </summary>
        [HttpGet, HttpPost]
        public IActionResult Unknown(string msg, string Status)
        {
            return View();
        }
        [HttpGet]
        public IActionResult Unauthenticated(string msg, string Status)
        {
            return View();
        }
    }
}
