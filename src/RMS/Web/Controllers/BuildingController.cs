/*
 * Serves the building pages. Each action first checks the signed-in user with
 * Utilities.AuthenticateUser and sends anyone who fails to the Authentication SignIn action, then
 * opens its own gRPC channel and calls the RMSGrpc service. GET Add loads a building into a
 * BuildingVM for editing, POST Add sends the form back through AddOrEditBuilding, List maps every
 * returned building into view models, and DeleteBuilding removes one by id. Write results reach
 * the user as msg and Status route values on a redirect, which the GET actions place in ViewBag
 * for the view.
 */
using Microsoft.AspNetCore.Mvc;
using RMS.Utility.Models;
using RMS.WEB.Helper;
using Grpc.Net.Client;
using Newtonsoft.Json;
namespace RMS.Web.Controllers;
public class BuildingController : Controller
{
    /// <summary>
    /// Shows the add/edit form. msg and Status carry whatever an earlier redirect passed along, and
    /// bId names the building whose data fills the form.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Add(string? msg, string? Status, Guid bId)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        ViewBag.msg = msg;
        ViewBag.Status = Status;
        // When the reply is null the view gets this BuildingVM empty, with default values in every
        // field.
        BuildingVM buildingVM = new BuildingVM();
        if (bId != null)
        {
            // The channel is declared with using, so it is disposed when the method returns.
            using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
            var client = new RMSGrpc.RMSGrpcClient(channel);
            var reply = await client.GetBuildingByIdAsync(new BuildingRequest() { Bid = bId.ToString() });
            if (reply != null)
            {
                buildingVM.BuildingName = reply.BuildingName;
                buildingVM.TotalApartmentNum = reply.TotalApartmentNum;
                buildingVM.TotalStudio = reply.TotalStudio;
                buildingVM.TotalBedroom = reply.TotalBedroom;
                buildingVM.TotalLobby = reply.TotalLobby;
                buildingVM.TotalOffice = reply.TotalOffice;
                buildingVM.TotalFloor = reply.TotalFloor;
                buildingVM.TotalParkingSpace = reply.TotalParkingSpace;
                buildingVM.TotalBasement = reply.TotalBasement;
                buildingVM.MaxParkingPass = reply.MaxParkingPass;
                // Bid arrives as text, and Guid.Parse throws a FormatException if it is not a
                // valid GUID, which nothing here catches.
                buildingVM.BuildingID = Guid.Parse(reply.Bid);
                // Flat details travel as a JSON string inside the gRPC message and are turned back
                // into a FlatVM with Newtonsoft.Json. POST Add serializes the same type into
                // FlatJson, so both sides must agree on its shape.
                buildingVM.FlatVM = JsonConvert.DeserializeObject<FlatVM>(reply.FlatJson);
            }
        }
        return View(buildingVM);
    }
    /// <summary>
    /// Handles the submitted form with one RPC for both create and edit, passing the model's
    /// BuildingID as Bid.
    /// </summary>
    [HttpPost]
    public async Task<IActionResult> Add(BuildingVM buildingVM)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
        var client = new RMSGrpc.RMSGrpcClient(channel);
        var reply = await client.AddOrEditBuildingAsync(new BuildingRequest()
        {
            Bid = buildingVM.BuildingID.ToString() ?? string.Empty,
            BuildingName = buildingVM.BuildingName,
            TotalApartmentNum = buildingVM.TotalApartmentNum,
            TotalStudio = buildingVM.TotalStudio,
            TotalBedroom = buildingVM.TotalBedroom,
            TotalLobby = buildingVM.TotalLobby,
            TotalOffice = buildingVM.TotalOffice,
            TotalFloor = buildingVM.TotalFloor,
            TotalParkingSpace = buildingVM.TotalParkingSpace,
            TotalBasement = buildingVM.TotalBasement,
            MaxParkingPass = buildingVM.MaxParkingPass,
            FlatJson = JsonConvert.SerializeObject(buildingVM.FlatVM),
        });
        // On failure the user goes to List when the model has a BuildingID and to the Add form
        // otherwise, and on success to List. Status is sent as the text of the boolean, for
        // example "False".
        if (reply.Status == false)
        {
            if (buildingVM.BuildingID != null)
            {
                return RedirectToAction("List", "Building", new { msg = reply.Message, Status = reply.Status.ToString() });
            }
            else
            {
                return RedirectToAction("Add", "Building", new { msg = reply.Message, Status = reply.Status.ToString() });
            }
        }
        else
        {
            return RedirectToAction("List", "Building", new { msg = reply.Message, Status = reply.Status.ToString() });
        }
    }
/// <summary>
/// Fetches all buildings and builds one BuildingVM per entry. FlatJson is not read here, so list
/// items carry no FlatVM.
/// </summary>
[HttpGet]
    public async Task<IActionResult> List(string? msg, string? Status)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        ViewBag.msg = msg;
        ViewBag.Status = Status;
        List<BuildingVM> buildingVMs = new List<BuildingVM>();
        using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
        var client = new RMSGrpc.RMSGrpcClient(channel);
        // An empty request asks the service for the whole list.
        var reply = await client.GetBuildingListAsync(new BuildingRequest());
        if (reply.Messages.Count > 0)
        {
            foreach (var item in reply.Messages)
            {
                BuildingVM buildingVM = new BuildingVM
                {
                    BuildingName = item.BuildingName,
                    TotalApartmentNum = item.TotalApartmentNum,
                    TotalStudio = item.TotalStudio,
                    TotalBedroom = item.TotalBedroom,
                    TotalLobby = item.TotalLobby,
                    TotalOffice = item.TotalOffice,
                    TotalFloor = item.TotalFloor,
                    TotalParkingSpace = item.TotalParkingSpace,
                    TotalBasement = item.TotalBasement,
                    MaxParkingPass = item.MaxParkingPass,
                    BuildingID = Guid.Parse(item.Bid)
                };
                buildingVMs.Add(buildingVM);
            }
        }
        return View(buildingVMs);
    }
/// <summary>
/// Needs a valid anti-forgery token with the POST. Both outcomes return to List with the service's
/// message and status.
/// </summary>
[HttpPost, ValidateAntiForgeryToken]
    public async Task<IActionResult> DeleteBuilding(Guid bId)
    {
        if (!Utilities.AuthenticateUser(HttpContext))
        {
            return RedirectToAction("SignIn", "Authentication");
        }
        using var channel = GrpcChannel.ForAddress("https://localhost:7245/");
        var client = new RMSGrpc.RMSGrpcClient(channel);
        var reply = await client.DeleteBuildingAsync(new BuildingRequest()
        {
                Bid = bId.ToString(),
        });
        if (reply.Status == false)
            return RedirectToAction("List", "Building", new { msg = reply.Message, Status = reply.Status.ToString() });
        else
            return RedirectToAction("List", "Building", new { msg = reply.Message, Status = reply.Status.ToString() });
    }

}
