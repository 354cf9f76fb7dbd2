/*
 * Serves the committee pages with the same sign-in check, per-request gRPC channel and msg/Status
 * redirects as the building and checkpoint controllers. A committee has a name, an active flag
 * shown as "Yes"/"No" and a set of permissions that travel as JSON. POST Add wraps the form's
 * permission model and serializes it. List passes each stored JSON string to the view unparsed in
 * PerString.
 */
using Microsoft.AspNetCore.Mvc;
using RMS.Utility.Models.Commitee;
using RMS.WEB;
using RMS.WEB.Helper;
using Grpc.Net.Client;
using Newtonsoft.Json;
namespace RMS.Web.Controllers;
public class CommiteeController : Controller
{
    [HttpGet]
    public async Task<IActionResult> Add(string? msg, string? Status, Guid cId)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        ViewBag.msg = msg;
        ViewBag.Status = Status;
        CommiteeVM commiteeVM = new CommiteeVM();
        if (cId != null)
        {
            using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
            var client = new RMSGrpc.RMSGrpcClient(channel);
            // Only the id, name and active flag are copied into the form, and permissions are not
            // loaded back.
            var reply = await client.GetCommiteeByIdAsync(new CommiteeRequest() { CId = cId.ToString() });
            if (reply != null)
            {
                // Guid.Parse throws on an id that is not a valid GUID, and nothing in this method
                // catches it.
                commiteeVM.CommiteeId = Guid.Parse(reply.CommiteeId);
                commiteeVM.Name = reply.Name;
                commiteeVM.IsActive = reply.IsActive == true ? "Yes" : "No";
            }
        }
        return View(commiteeVM);
    }

    [HttpPost]
    public async Task<IActionResult> Add(CommiteeVM CommiteeVM)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
        var client = new RMSGrpc.RMSGrpcClient(channel);
        // The anonymous wrapper gives the JSON a single top-level property, CommiteePermission,
        // which holds the whole permission model.
        var permissions = new { CommiteePermission = CommiteeVM.CommiteePermissionVM, };
        var reply = await client.AddOrEditCommiteeAsync(new CommiteeRequest()
        {
            CommiteeId = CommiteeVM.CommiteeId.ToString() ?? string.Empty,
            Name = CommiteeVM.Name,
            IsActive = CommiteeVM.IsActive.Equals("Yes", StringComparison.InvariantCultureIgnoreCase) ? true : false,
            PermissionsJson = JsonConvert.SerializeObject(permissions),
        });
        // On failure the user goes to List when the model has a CommiteeId and to Add otherwise,
        // and on success to List.
        if (reply.Status == false)
        {
            if (CommiteeVM.CommiteeId != null)
            {
                return RedirectToAction("List", "Commitee", new { msg = reply.Message, Status = reply.Status.ToString() });
            }
            else
            {
                return RedirectToAction("Add", "Commitee", new { msg = reply.Message, Status = reply.Status.ToString() });
            }
        }
        else
        {
            return RedirectToAction("List", "Commitee", new { msg = reply.Message, Status = reply.Status.ToString() });
        }
    }
    [HttpGet]
    public async Task<IActionResult> List(string? msg, string? Status)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        ViewBag.msg = msg;
        ViewBag.Status = Status;
        List<CommiteeVM> CommiteeVMs = new List<CommiteeVM>();
        using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
        var client = new RMSGrpc.RMSGrpcClient(channel);
        // Calls GetUserCommiteeList, and each entry keeps its raw PermissionsJson in PerString for
        // the view.
        var reply = await client.GetUserCommiteeListAsync(new CommiteeRequest());
        if (reply.Messages.Count > 0)
        {
            foreach (var item in reply.Messages)
            {
                CommiteeVM CommiteeVM = new CommiteeVM
                {
                    CommiteeId = Guid.Parse(item.CommiteeId),
                    IsActive = item.IsActive ? "Yes" : "No",
                    Name = item.Name,
                    PerString = item.PermissionsJson,
                };
                CommiteeVMs.Add(CommiteeVM);
            }
        }
        return View(CommiteeVMs);
    }

    /// <summary>
    /// Needs a valid anti-forgery token, and both outcomes return to List with the service's
    /// message and status.
    /// </summary>
    [HttpPost, ValidateAntiForgeryToken]
    public async Task<IActionResult> DeleteCommitee(Guid cId)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
        var client = new RMSGrpc.RMSGrpcClient(channel);
        var reply = await client.DeleteCommiteeAsync(new CommiteeRequest()
        {
            CId = cId.ToString(),
        });
        if (reply.Status == false)
            return RedirectToAction("List", "Commitee", new { msg = reply.Message, Status = reply.Status.ToString() });
        else
            return RedirectToAction("List", "Commitee", new { msg = reply.Message, Status = reply.Status.ToString() });
    }
}
