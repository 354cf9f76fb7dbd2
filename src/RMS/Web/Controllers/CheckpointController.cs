/*
 * Serves the checkpoint pages with the same sign-in check, per-request gRPC channel and msg/Status
 * redirects as the other controllers. Add and List edit and show checkpoints, turning the boolean
 * IsActive into "Yes"/"No" text for the view and back again. GenerateQRCode turns a checkpoint id
 * into a base64 PNG, which List and GetQrcodeById put on the view model. CheckList fills dropdowns
 * of checkpoints and guard users and builds a table of recorded visits within a date range.
 * GetDocumentById streams the image stored with a visit.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using RMS.Utility.Models;
using RMS.WEB.Helper;
using Grpc.Net.Client;
using Google.Protobuf.WellKnownTypes;
using QRCoder;
using RMS.Utility.Utility;
namespace RMS.Web.Controllers;
public class CheckpointController : Controller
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
        CheckpointVM checkpointVM = new CheckpointVM();
        if (cId != null)
        {
            using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
            var client = new RMSGrpc.RMSGrpcClient(channel);
            var reply = await client.GetCheckpointByIdAsync(new CheckpointRequest() { CId = cId.ToString() });
            if (reply != null)
            {
                checkpointVM.Name = reply.Name;
                checkpointVM.Notes = reply.Notes;
                // The view works with "Yes"/"No" text rather than a bool, and POST Add converts it
                // back.
                checkpointVM.IsActive = reply.IsActive == true ? "Yes" : "No";
                checkpointVM.CheckpointId = Guid.Parse(reply.CheckpointId);
            }
        }
        return View(checkpointVM);
    }
    [HttpPost]
    public async Task<IActionResult> Add(CheckpointVM CheckpointVM)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
        var client = new RMSGrpc.RMSGrpcClient(channel);
        var reply = await client.AddOrEditCheckpointAsync(new CheckpointRequest()
        {
            CheckpointId = CheckpointVM.CheckpointId.ToString() ?? string.Empty,
            Name = CheckpointVM.Name,
            Notes = CheckpointVM.Notes,
            IsActive = CheckpointVM.IsActive.Equals("Yes", StringComparison.InvariantCultureIgnoreCase) ? true : false,
        });
        // Same redirect rule as the other controllers: on failure to List when the model has a
        // CheckpointId and to Add otherwise, and on success to List.
        if (reply.Status == false)
        {
            if (CheckpointVM.CheckpointId != null)
            {
                return RedirectToAction("List", "Checkpoint", new { msg = reply.Message, Status = reply.Status.ToString() });
            }
            else
            {
                return RedirectToAction("Add", "Checkpoint", new { msg = reply.Message, Status = reply.Status.ToString() });
            }
        }
        else
        {
            return RedirectToAction("List", "Checkpoint", new { msg = reply.Message, Status = reply.Status.ToString() });
        }
    }

    /// <summary>
    /// Encodes Code as a QR symbol at error correction level Q and renders it as a PNG with 20
    /// pixels per module. The bytes are returned as base64 text that the view can embed in a data
    /// URI. The method is static, so it uses no controller state.
    /// </summary>
    public static string GenerateQRCode(string Code)
    {
        var qrGenerator = new QRCodeGenerator();
        var qrCode = qrGenerator.CreateQrCode(Code, QRCodeGenerator.ECCLevel.Q);
        var qrCodeImage = new PngByteQRCode(qrCode).GetGraphic(20);
        return Convert.ToBase64String(qrCodeImage);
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
        List<CheckpointVM> CheckpointVMs = new List<CheckpointVM>();
        using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
        var client = new RMSGrpc.RMSGrpcClient(channel);
        var reply = await client.GetCheckpointListAsync(new CheckpointRequest());
        if (reply.Messages.Count > 0)
        {
            foreach (var item in reply.Messages)
            {
                CheckpointVM CheckpointVM = new CheckpointVM
                {
                    Name = item.Name,
                    IsActive = item.IsActive ? "Yes" : "No",
                    Notes = item.Notes,
                    CheckpointId = Guid.Parse(item.CheckpointId)
                };
                // The QR code encodes the checkpoint id in its standard hyphenated GUID text form.
                CheckpointVM.QrCode = GenerateQRCode(CheckpointVM.CheckpointId.ToString());
                CheckpointVMs.Add(CheckpointVM);
            }
        }
        return View(CheckpointVMs);
    }

/// <summary>
/// Builds the visit report. With byFilter set, each dropdown keeps only the checkpoint or guard
/// that matches the CheckpointId or GuardUserId passed in. Without it, both dropdowns list every
/// entry.
/// </summary>
[HttpGet]
    public async Task<IActionResult> CheckList(
        string? msg, 
        string? Status,
        DateTime FromDate,
        DateTime ToDate,
        Guid GuardUserId,
        Guid CheckpointId,
        bool byFilter)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        ViewBag.msg = msg;
        ViewBag.Status = Status;

        CheckpointVM CheckpointVM = new CheckpointVM();

        using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
        var client = new RMSGrpc.RMSGrpcClient(channel);
        // Every checkpoint is fetched, and the filtering happens in the loop below, not in the
        // request.
        var reply = await client.GetCheckpointListAsync(new CheckpointRequest());
        if (reply.Messages.Count > 0)
        {
            foreach (var item in reply.Messages)
            {
                if (byFilter == true)
                {
                    if (item.CheckpointId == CheckpointId.ToString())
                    {
                        CheckpointVM.ListCheckpoint.Add(new SelectListItem()
                        {
                            Text = item.Name,
                            Value = item.CheckpointId
                        });
                    }
                }
                else
                {
                    CheckpointVM.ListCheckpoint.Add(new SelectListItem()
                    {
                        Text = item.Name,
                        Value = item.CheckpointId
                    });
                }
            }
        }

        // Only users with the Guard role are requested, and each dropdown label is the first and
        // last name joined by a space.
        UsersList GuardUserIdResponseList = await client.GetUserListAsync(new UserRequest() { Role = Role.Guard });
        if (GuardUserIdResponseList.Messages.Count > 0)
        {
            foreach (var guardUser in GuardUserIdResponseList.Messages)
            {
                if (byFilter == true)
                {
                    if (guardUser.UserId == GuardUserId.ToString())
                    {
                        CheckpointVM.ListGuardUserId.Add(new SelectListItem()
                        {
                            Text = guardUser.FirstName + " " + guardUser.LastName,
                            Value = guardUser.UserId
                        });
                    }
                }
                else
                {
                    CheckpointVM.ListGuardUserId.Add(new SelectListItem()
                    {
                        Text = guardUser.FirstName + " " + guardUser.LastName,
                        Value = guardUser.UserId
                    });
                }
            }
        }

        // Widens the range to whole days, so FromDate starts at 00:00:00 and ToDate ends at
        // 23:59:59. For example, a FromDate at 14:30 becomes 00:00:00 on that day, and a ToDate at
        // 09:15 becomes 23:59:59 on its day.
        FromDate = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, 0, 0, 0);
        ToDate = new DateTime(ToDate.Year, ToDate.Month, ToDate.Day, 23, 59, 59);


        // Both bounds are converted to UTC before becoming protobuf Timestamps, because Timestamp
        // conversion only accepts DateTime values of UTC kind.
        VisiteCheckpointsList VisiteCheckpointResponse = await client.GetVisitCheckpointListAsync(new CheckpointVisitRequest() { FromDate = FromDate.ToUniversalTime().ToTimestamp(), ToDate = ToDate.ToUniversalTime().ToTimestamp(),});
        if (VisiteCheckpointResponse.Messages.Count > 0)
        {
            foreach (var item in VisiteCheckpointResponse.Messages)
            {
                // Visits are narrowed to the chosen checkpoint only when a non-empty CheckpointId
                // is given. GuardUserId does not filter the visits here.
                if (CheckpointId != Guid.Empty && item.CheckpointId != CheckpointId.ToString())
                    continue;
                CheckpointVisitVM checkpointVisitVM = new CheckpointVisitVM
                {
                    NumberOfVisitsCheckpoint = item.NumberOfVisitsCheckpoint,
                    CheckpointId = Guid.Parse(item.CheckpointId),
                    CheckpointName = item.Checkpoint.Name,   
                };
                // A visit whose date equals DateTime.MinValue in UTC counts as having no date and
                // keeps its default VisitDate. Other dates come back from ToDateTime as UTC
                // values.
                if (item.VisitDate != (DateTime.MinValue.ToUniversalTime()).ToTimestamp())
                    checkpointVisitVM.VisitDate = item.VisitDate.ToDateTime(); ;
                CheckpointVM.CheckpointVMs.Add(checkpointVisitVM);
            }
        }
        return View(CheckpointVM);
    }

/// <summary>
/// Loads one checkpoint and builds its QR code for display. The image goes into QrCodeId here,
/// while List fills QrCode.
/// </summary>
[HttpGet]
    public async Task<IActionResult> GetQrcodeById(Guid id)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
        var client = new RMSGrpc.RMSGrpcClient(channel);
        var reply = await client.GetCheckpointByIdAsync(new CheckpointRequest() { CheckpointId = id.ToString() });

        CheckpointVM CheckpointVM = new CheckpointVM
        {
            Name = reply.Name,
            IsActive = reply.IsActive ? "Yes" : "No",
            Notes = reply.Notes,
            CheckpointId = Guid.Parse(reply.CheckpointId),
            QrCodeId = GenerateQRCode(reply.CheckpointId),
        };
        return View(CheckpointVM);
    }

/// <summary>
/// Requests the visits with the given visit id and returns the Documents bytes of the first one as
/// image/png. If the reply holds no visits, an empty 200 OK is returned instead.
/// </summary>
[HttpGet]
    public async Task<IActionResult> GetDocumentById(Guid id)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
        var client = new RMSGrpc.RMSGrpcClient(channel);
        var reply = await client.GetVisitCheckpointListAsync(new CheckpointVisitRequest() { CheckpointVisitId = id.ToString() });

        foreach (var item in reply.Messages)
        {
            byte[] Documents = item.Documents.ToByteArray();
            return File(Documents, "image/png");

        }
        return Ok();

    }

[HttpPost, ValidateAntiForgeryToken]
    public async Task<IActionResult> DeleteCheckpoint(Guid cId)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        // Any exception from the channel or the call is caught here, and the list then shows its
        // message with Status false.
        try
        {
            using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
            var client = new RMSGrpc.RMSGrpcClient(channel);
            var reply = await client.DeleteCheckpointAsync(new CheckpointRequest()
            {
                CId = cId.ToString(),
            });
            if (reply.Status == false)
                return RedirectToAction("List", "Checkpoint", new { msg = reply.Message, Status = reply.Status.ToString() });
            else
                return RedirectToAction("List", "Checkpoint", new { msg = reply.Message, Status = reply.Status.ToString() });
        }
        catch (Exception ex)
        {
            return RedirectToAction("List", "Checkpoint", new { msg = ex.Message, Status = false });
        }
    }



}
