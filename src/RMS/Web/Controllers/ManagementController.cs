/*
 * Drives the management committee pages by converting between ManagementVM forms and a Management
 * gRPC service. Every call runs on a channel opened inside the action with the shared options and
 * shut down before it returns. Contact and pin numbers travel as strings, so POST Add writes them
 * with ToString and GET Add reads them back with Int64.Parse. Uploaded images are copied into the
 * request as byte strings. Saving, editing and the delete action all go through the same
 * CreateorEditManagement call, and outcomes reach the next page as a msg query value.
 */
using Grpc.Net.Client;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using RMS.Utility.Models;
using RMS.Utility.Models.Inquiry;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using System;

namespace RMS.Web.Controllers
{
    public class ManagementController : Controller
    {
        [HttpGet]
        public async Task<IActionResult> Add(String? msg = null,string? Status = null, Guid mId = default)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            ViewBag.msg = msg;
            ViewBag.Status = Status;
            // A non-empty mId loads that record into the form; Guid.Empty, the default when
            // absent, shows a blank form.
            if (mId != Guid.Empty)
            {
                var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
                var client = new Management.ManagementClient(channel);
                // The edit form is filled from GetManagementByIdAsync, while the JSON endpoint
                // GetDocumentById below calls a separate service method.
                var reply = await client.GetManagementByIdAsync(new GetDocumentByIdRequest { Id = mId.ToString() });
                await channel.ShutdownAsync();

                ManagementVM managementVM = new ManagementVM();
                managementVM.mId = Guid.Parse(reply.MId);
                managementVM.committeeName = reply.CommitteeName;
                managementVM.chairmanName = reply.ChairmanName;
                managementVM.buildingnoorTowerno = reply.BuildingnoorTowerno;
                managementVM.wingnoorDesignation = reply.WingnoorDesignation;
                managementVM.wingNAme = reply.WingNAme;
                // Int64 is needed because a ten-digit number such as 9876543210 exceeds the Int32
                // maximum of 2147483647; Int64.Parse throws FormatException on an empty or
                // non-numeric string, so each such field must come back as digits.
                managementVM.contactNumber = Int64.Parse(reply.ContactNumber);
                managementVM.addressLine1 = reply.AddressLine1;
                managementVM.addressLine2 = reply.AddressLine2;
                managementVM.landmark = reply.Landmark;
                managementVM.officePinno = Int64.Parse(reply.OfficePinno);
                managementVM.cityorstate = reply.Cityorstate;
                managementVM.district = reply.District;
                managementVM.country = reply.Country;
                managementVM.secretaryName = reply.SecretaryName;
                managementVM.secAddressline1 = reply.SecAddressline1;
                managementVM.secaddressline2 = reply.Secaddressline2;
                managementVM.seclandmark = reply.Seclandmark;
                // The secretary and maintenance staff pin and contact numbers follow the same
                // Int64 round trip as the office ones.
                managementVM.secpinno = Int64.Parse(reply.Secpinno);
                managementVM.seccityorstate = reply.Seccityorstate;
                managementVM.secDistrict = reply.SecDistrict;
                managementVM.seccountry = reply.Seccountry;
                managementVM.seccontactNo = Int64.Parse(reply.SeccontactNo);
                managementVM.officeemailId = reply.OfficeemailId;
                managementVM.maintenanceStaffName = reply.MaintenanceStaffName;
                managementVM.empstaffAddressline1 = reply.EmpstaffAddressline1;
                managementVM.empaddressline2 = reply.Empaddressline2;
                managementVM.emplandmark = reply.Emplandmark;
                managementVM.emppinno = Int64.Parse(reply.Emppinno);
                managementVM.empcityorstate = reply.Empcityorstate;
                managementVM.empdistrict = reply.Empdistrict;
                managementVM.empcountry = reply.Empcountry;
                managementVM.empcontactNumber = Int64.Parse(reply.EmpcontactNumber);
                managementVM.empemailId = reply.EmpemailId;
                // Imath is copied through unchanged; imageDocuments is not filled here, so the
                // edit form starts with no files.
                managementVM.imath= reply.Imath;
                


                return View(managementVM);
            }
            return View();
        }



        [HttpPost]
        public async Task<IActionResult> Add(ManagementVM managementVM)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            

            // The request is built before validation; numbers become plain digit strings, so
            // leading zeros are lost, for example a pin bound as 040001 is sent as 40001.
            var request = new ManagementRequest
            {
                MId = managementVM.mId.ToString(),
                CommitteeName = managementVM.committeeName,
                ChairmanName = managementVM.chairmanName,
                BuildingnoorTowerno = managementVM.buildingnoorTowerno,
                WingnoorDesignation = managementVM.wingnoorDesignation,
                WingNAme = managementVM.wingNAme,
                ContactNumber = managementVM.contactNumber.ToString(),
                AddressLine1 = managementVM.addressLine1,
                AddressLine2 = managementVM.addressLine2,
                Landmark = managementVM.landmark,
                OfficePinno = managementVM.officePinno.ToString(),
                Cityorstate = managementVM.cityorstate,
                District = managementVM.district,
                Country = managementVM.country,
                SecretaryName = managementVM.secretaryName,
                SecAddressline1=managementVM.secAddressline1,
                Secaddressline2 = managementVM.secaddressline2,
                Seclandmark = managementVM.seclandmark,
                Secpinno = managementVM.secpinno.ToString(),
                Seccityorstate = managementVM.seccityorstate,
                SecDistrict =managementVM.secDistrict,
                Seccountry = managementVM.seccountry,
                SeccontactNo = managementVM.seccontactNo.ToString(),
                OfficeemailId = managementVM.officeemailId,
                MaintenanceStaffName = managementVM.maintenanceStaffName,
                EmpstaffAddressline1 = managementVM.empstaffAddressline1,
                Empaddressline2 = managementVM.empaddressline2,
                Emplandmark = managementVM.emplandmark,
                Emppinno = managementVM.emppinno.ToString(),
                Empcityorstate = managementVM.empcityorstate,
                Empdistrict = managementVM.empdistrict,
                Empcountry = managementVM.empcountry,
                EmpcontactNumber = managementVM.empcontactNumber.ToString(),
                EmpemailId = managementVM.empemailId,
                Imath = managementVM.imath
            };

            // One MemoryStream is reused for every upload; imageDocuments must not be null, since
            // foreach over null throws.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                foreach (var formFile in managementVM.imageDocuments)
                {
                    // Null entries and zero-length files are skipped, so they add no
                    // ImageDocuments entry.
                    if (formFile != null && formFile.Length > 0)
                    {
                        // Setting the length to zero also moves the position to zero; without it
                        // each copy would append, and files of 3 and 5 bytes would give a second
                        // entry of 8 bytes.
                        memoryStream.SetLength(0);
                        await formFile.CopyToAsync(memoryStream);
                        // ToArray returns a fresh array and ByteString.CopyFrom copies it again,
                        // so later reuse of the stream leaves this entry intact.
                        var ManagementDocModel = new ManagementDocModel()
                        {
                            DocData = Google.Protobuf.ByteString.CopyFrom(memoryStream.ToArray()),
                        };
                        request.ImageDocuments.Add(ManagementDocModel);
                    }
                }
            }

            // Files are already buffered when validation runs; if the model is invalid the view is
            // shown again without calling the service.
            if (ModelState.IsValid)
            {
                var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
                var client = new Management.ManagementClient(channel);
                var reply = await client.CreateorEditManagementAsync(request);
                await channel.ShutdownAsync();

                // Failure redirects to a blank Add with msg=Error; success goes to List with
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
            var client = new Management.ManagementClient(channel);
            // The Status query value is sent as SearchItem, the filter text of the list request.
            var reply = await client.GetListManagementFilterAsync(new GetListManagementFilterRequest { SearchItem = Status });
            await channel.ShutdownAsync();
            return View(reply);
        }


        [HttpGet]
        public async Task<IActionResult> GetDocumentById(Guid id)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new Management.ManagementClient(channel);
            // Returns the raw reply as JSON rather than a view, for a client-side request by id.
            var reply = await client.GetDocumentByIdAsync(new GetDocumentByIdRequest { Id=id.ToString()});
            await channel.ShutdownAsync();
            return Json(reply);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteManagement(Guid mId)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;

            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new Management.ManagementClient(channel);
            // The request carries only MId; every other field keeps its protobuf default, the
            // empty string, and ImageDocuments stays empty.
            var reply = await client.CreateorEditManagementAsync(new ManagementRequest { MId = mId.ToString() });
            await channel.ShutdownAsync();

            if (reply.Failure)
            {
                return RedirectToAction("List", new { msg = "Error" });
            }
            return RedirectToAction("List", new { msg = "Success" });
        }



    }

}
