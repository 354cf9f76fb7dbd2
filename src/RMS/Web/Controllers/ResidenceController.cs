/*
 * Handles the residence pages against a Residence gRPC service, with a QR code endpoint and a
 * parking list as well. GET Add first loads facility, building and management lists on one channel
 * to offer as form choices, then the residence being edited if an id is given. Building, floor,
 * flat and parking numbers are sent as strings and parsed back with Int32.Parse, and uploaded
 * images are copied into the request as byte strings. Save and delete both call
 * CreateorEditResidence. Every call runs on a channel opened inside the action and shut down
 * before it returns.
 */
using Grpc.Net.Client;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using RMS.Data.Import;
using RMS.Utility.Models;
using RMS.Utility.Models.Inquiry;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace RMS.Web.Controllers
{
    using ResidenceRequest = RMS.Utility.Models.Inquiry.ResidenceRequest;
    public partial class ResidenceController : Controller
    {
        [HttpGet]
        public async Task<IActionResult> Add(String? msg = null,string? Status = null, Guid resId = default)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            ViewBag.msg = msg;
            ViewBag.Status = Status;
            // One channel serves all four clients in this action, so it is shut down only after
            // the last call, on whichever return path is taken.
            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);

            var facilitiesClient = new Facilities.FacilitiesClient(channel);
            // The three lookups are sent with empty filter requests and run one after another,
            // each awaited before the next.
            var facilitiesReply = await facilitiesClient.GetListFilterAsync(new GetListFilterRequest { });

            // These ViewBag entries are filled only by this GET action, not by the POST Add.
            ViewBag.facilities = facilitiesReply.FacilitiesList;

            var buildingClient = new Building.BuildingClient(channel);
            var buildingsReply = await buildingClient.GetListFilterAsync(new GetListFilterRequest { });

            ViewBag.buildings = buildingsReply.BuildingsList;

            var managementClient = new Management.ManagementClient(channel);
            var managementsReply = await managementClient.GetListManagementFilterAsync(new GetListManagementFilterRequest { });

            ViewBag.managements = managementsReply.ManagementsList;

            if (resId != Guid.Empty)
            {
                var client = new Residence.ResidenceClient(channel);
                var reply = await client.GetResidenceByIdAsync(new GetDocumentByIdRequest { Id = resId.ToString() });
                // The edit path shuts the channel here because it returns before the shutdown
                // further down.
                await channel.ShutdownAsync();

                ResidenceVM residenceVM = new ResidenceVM();
                // resId comes from the route value rather than the reply, unlike GetQrcodeById,
                // which parses reply.ResId.
                residenceVM.resId = resId;
                residenceVM.facilityType = reply.FacilityType;
                // Int32.Parse throws FormatException on an empty or non-numeric string, so each
                // numeric field of the stored record must hold digits, for example BuildingNo "12"
                // becomes 12.
                residenceVM.building_No = Int32.Parse(reply.BuildingNo);
                residenceVM.builgingName = reply.BuilgingName;
                residenceVM.wingName = reply.WingName;
                residenceVM.floorNo = Int32.Parse(reply.FloorNo);
                residenceVM.flatOrShop_No = Int32.Parse(reply.FlatOrShopNo);
                residenceVM.parking_No = Int32.Parse(reply.ParkingNo);
                residenceVM.parkingType = reply.ParkingType;
                // The explicit cast narrows the reply value to the float field, so very precise
                // sizes are rounded to float precision.
                residenceVM.flatSize = (float)reply.FlatSize;
                residenceVM.vistorParking_No = Int32.Parse(reply.VistorParkingNo);
                residenceVM.flatOrshop = reply.FlatOrshop;
                residenceVM.statuse = reply.Statuse;
                residenceVM.committeeName = reply.CommitteeName;
                return View(residenceVM);
            }
            await channel.ShutdownAsync();

            return View();
        }

        [HttpPost]
        public async Task<IActionResult> Add(ResidenceVM residenceVM)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            

            var request = new ResidenceRequest
            {
                ResId= residenceVM.resId.ToString(),
                FacilityType = residenceVM.facilityType,
                BuildingNo = residenceVM.building_No.ToString(),
                BuilgingName = residenceVM.builgingName,
                WingName = residenceVM.wingName,
                FloorNo = residenceVM.floorNo.ToString(),
                FlatOrShopNo = residenceVM.flatOrShop_No.ToString(),
                ParkingNo = residenceVM.parking_No.ToString(),
                ParkingType = residenceVM.parkingType,
                FlatSize = residenceVM.flatSize,
                VistorParkingNo = residenceVM.vistorParking_No.ToString(),
                FlatOrshop = residenceVM.flatOrshop,
                Statuse = residenceVM.statuse,
                CommitteeName = residenceVM.committeeName
            };

            // One stream is reused for all uploads; imageDocuments must be non-null, as foreach
            // over null throws.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                foreach (var formFile in residenceVM.imageDocuments)
                {
                    if (formFile != null && formFile.Length > 0)
                    {
                        // Truncating to zero also resets the position, so each entry holds one
                        // file only; without it files of 3 and 5 bytes would produce a second
                        // entry of 8 bytes.
                        memoryStream.SetLength(0);
                        await formFile.CopyToAsync(memoryStream);
                        var ResidenceDocModel = new ResidenceDocModel()
                        {
                            DocData = Google.Protobuf.ByteString.CopyFrom(memoryStream.ToArray()),
                        };
                        request.ImageDocuments.Add(ResidenceDocModel);
                    }
                }
            }

            // Uploads are read before validation, so an invalid model still costs the file reads
            // but makes no service call.
            if (ModelState.IsValid)
            {
                var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
                var client = new Residence.ResidenceClient(channel);
                var reply = await client.CreateorEditResidenceAsync(request);
                await channel.ShutdownAsync();

                // Failure returns to a blank Add with msg=Error; success shows List with
                // msg=Success.
                if (reply.Failure)
                {
                    //Error
                    return RedirectToAction("Add", new { msg = "Error" });

                }
                //Success
                return RedirectToAction("List", new { msg = "Success" });
            }
            return View();
        }


        [HttpGet]
        public async Task<IActionResult> List(String? msg = null,string? Status = null)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            ViewBag.msg = msg;
            ViewBag.Status = Status;
            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new Residence.ResidenceClient(channel);
            // The Status argument is copied to ViewBag but not sent; the list request has no
            // filter set.
            var reply = await client.GetListFilterAsync(new GetListFilterRequest { });
            await channel.ShutdownAsync();
            return View(reply);
        }

        [HttpGet]
        public async Task<IActionResult> GetDocumentById(Guid id)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new Residence.ResidenceClient(channel);
            // Returns the reply as JSON for a client-side request rather than rendering a view.
            var reply = await client.GetDocumentByIdAsync(new GetDocumentByIdRequest { Id=id.ToString()});
            await channel.ShutdownAsync();
            return Json(reply);
        }

        [HttpGet]
        public async Task<IActionResult> GetQrcodeById(Guid id)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new Residence.ResidenceClient(channel);
            // Fetches the full record by id; Guid.Parse and each Int32.Parse below throw if the
            // reply holds an empty or malformed value.
            var reply = await client.GetResidenceByIdAsync(new GetDocumentByIdRequest { Id = id.ToString() });
            await channel.ShutdownAsync();
            ResidenceVM residenceVM = new ResidenceVM();
            residenceVM.resId = Guid.Parse(reply.ResId);
            residenceVM.facilityType = reply.FacilityType;
            residenceVM.building_No = Int32.Parse(reply.BuildingNo);
            residenceVM.builgingName = reply.BuilgingName;
            residenceVM.wingName = reply.WingName;
            residenceVM.floorNo = Int32.Parse(reply.FloorNo);
            residenceVM.flatOrShop_No = Int32.Parse(reply.FlatOrShopNo);
            residenceVM.parking_No = Int32.Parse(reply.ParkingNo);
            residenceVM.parkingType = reply.ParkingType;
            residenceVM.flatSize = (float)reply.FlatSize;
            residenceVM.vistorParking_No = Int32.Parse(reply.VistorParkingNo);
            residenceVM.flatOrshop = reply.FlatOrshop;
            residenceVM.statuse = reply.Statuse;
            residenceVM.committeeName = reply.CommitteeName;
            // The numbers are joined using current-culture formatting, so a flat size of 12.5
            // appears as "12,5" under a culture that uses a decimal comma.
            string text = "Facility Type : " + residenceVM.facilityType + ", " +
                "Building No : " + residenceVM.building_No + ", " +
                "Wing Name : " + residenceVM.wingName + ", " +
                "Floor No : " + residenceVM.floorNo + ", " +
                "Flat or Shop No : " + residenceVM.flatOrShop_No + ", " +
                "Parking No : " + residenceVM.parking_No + ", " +
                "Parking Type : " + residenceVM.parkingType + ", " +
                "Flat Size : " + residenceVM.flatSize + ", " +
                "Vistor Parking No : " + residenceVM.vistorParking_No + ", " +
                "Status : " + residenceVM.statuse + ", " +
                "Flat or shop : " + residenceVM.flatOrshop + ", " +
                "Builging Name :" + residenceVM.builgingName + ", " +
                "Committee Name: " + residenceVM.committeeName;
            // The generated code is wrapped in a data URI with a PNG base64 prefix and returned as
            // a JSON string, ready to use as an image source.
            return Json(string.Format("data:image/png;base64,{0}", CheckpointController.GenerateQRCode(text)));
        }

        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteResidence(Guid resId)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;

            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new Residence.ResidenceClient(channel);
            // Only ResId is set; all other fields keep their protobuf defaults, empty strings and
            // zero FlatSize, with no images.
            var reply = await client.CreateorEditResidenceAsync(new ResidenceRequest { ResId = resId.ToString() });
            await channel.ShutdownAsync();

            if (reply.Failure)
            {
                return RedirectToAction("List", new { msg = "Error" });
            }
            return RedirectToAction("List", new { msg = "Success" });
        }

        [HttpGet]
        public async Task<IActionResult> ParkingList(String? msg = null,string? Status = null)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new Residence.ResidenceClient(channel);
            // msg and Status are accepted but neither placed in ViewBag nor sent; the parking list
            // request is empty.
            var reply = await client.GetParkingListAsync(new GetListFilterRequest { });
            await channel.ShutdownAsync();
            return View(reply);
        }

    }

}
