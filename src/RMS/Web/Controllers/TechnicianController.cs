/*
 * Manages technician records through a technician gRPC service: records travel as JSON strings
 * inside protobuf messages, and documents travel as raw bytes. Add serves both create and edit.
 * The GET action loads users and any stored technician, and the POST action serializes the whole
 * form and attaches the bytes of each uploaded file. List builds a filter from the query string
 * and a date window, and the remaining actions show, delete or stream a technician's documents.
 * When the service reports a failure, the user is redirected to the Add page with the error text
 * in the query string.
 */
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using RMS.Utility;
using static RMS.Utility.Constants;
using RMS.Utility.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace RMS.Web.Controllers
{
    public class TechnicianController : Controller
    {
        #region Technician

        [HttpGet]
        public async Task<IActionResult> Add(string msg, string Status, Guid tId)
        {
            var channel = HttpService.CreateChannel();
            var usersResponse = await new UserManager.UserManagerClient(channel).GetUsersListAsync(new UserRequest { });
            var users = JsonConvert.DeserializeObject<IEnumerable<User>>(usersResponse.UserList);
            ViewBag.UserList = users.ToList();

            TechnicianVM technicianVM = new TechnicianVM();
            if (tId != Guid.Empty)
            {
                var TechnicianRequest = new TechnicianRequest();
                TechnicianRequest.TechnicianId = tId.ToString() ?? string.Empty;
                var detailResponse = await new TechnicianManager.TechnicianManagerClient(channel).GetTechnicianDetailAsync(TechnicianRequest);
                // When the response has no Technician string, the form falls back to an empty view
                // model.
                technicianVM = detailResponse.Technician != null ? JsonConvert.DeserializeObject<TechnicianVM>(detailResponse.Technician) : new TechnicianVM();
            }
            ViewBag.Message = msg;
            ViewBag.Status = Status;

            return View(technicianVM);
        }

        [HttpPost]
        public async Task<IActionResult> Add(TechnicianVM technicianVM)
        {
            var channel = HttpService.CreateChannel();
            TechnicianRequest technicianRequest = new()
            {
                Technician = JsonConvert.SerializeObject(technicianVM)
            };
            
            // Each uploaded file is read fully into memory and added as one TechnicianDocsModel in
            // TechDocs, next to the JSON rather than inside it, so the request grows with the
            // total size of the uploads.
            if (technicianVM.TechDocs.Count() > 0)
            {
                foreach (IFormFile item in technicianVM.TechDocs)
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        
                        TechnicianDocsModel techDoc = new TechnicianDocsModel();
                        // The copy must finish before ToArray is called, because ToArray takes
                        // whatever the stream holds at that point.
                        await item.CopyToAsync(memoryStream);
                        techDoc.TechDoc= ByteString.CopyFrom(memoryStream.ToArray());
                        technicianRequest.TechDocs.Add(techDoc);
                    }
                }
            }
           
            var response = await new TechnicianManager.TechnicianManagerClient(channel).CreateOrUpdateTechnicianAsync(technicianRequest);
            if (response.ResponseCode == 200)
            {
                StringValues keys;
                // The success notification is set only when the query string contains returnUrl.
                // Without it, the redirect to List still happens, but with no message.
                if (Request.Query.TryGetValue("returnUrl", out keys))
                    TempData["Notification"] = "Success| Technician " + (technicianVM.TechnicianId == Guid.Empty ? "Created" : "Updated") + " successfully.";
                return RedirectToAction("List", "Technician");
            }
            else
            {
                var error = JsonConvert.DeserializeObject<Error>(response.Error);
                // On failure, the user goes back to the Add form for the same technician id,
                // carrying the service's error message and the error status.
                return RedirectToAction("Add", "Technician", new { msg = error.ErrMessage, Status = ApplicationConstants.Error, tId = technicianVM.TechnicianId });
            }
        }

        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status, DateTime FromDate, DateTime ToDate, Guid TechnicianUserId, Priorities Priorities, Status TechStatus, bool byFilter)
        {
            var channel = HttpService.CreateChannel();
            // When byFilter is false, the page was opened without a filter, so the date window
            // defaults to today through 180 days ahead. For example, opening it on the 1st of a
            // month gives a window ending about six months later.
            if (byFilter == false)
            {
                ViewBag.FromDate = DateTime.Today;
                ViewBag.ToDate = DateTime.Today.AddDays(180);
            }
            else
            {
                ViewBag.FromDate = FromDate;
                ViewBag.ToDate = ToDate;
            }
            var usersResponse = await new UserManager.UserManagerClient(channel).GetUsersListAsync(new UserRequest { });
            var users = JsonConvert.DeserializeObject<IEnumerable<User>>(usersResponse.UserList);
            ViewBag.UserList = users.ToList();


            TechnicianVM technicianVM = new();

            // An empty user id is sent as null in the filter JSON rather than as an all-zero GUID.
            technicianVM.TechnicianUserId = (TechnicianUserId == Guid.Empty) ? null : TechnicianUserId;
            technicianVM.Priorities = Priorities;
            // The enum filter values are also kept as integers in ViewBag so the view can
            // preselect them.
            ViewBag.ProrityVal = (int)Priorities;
            technicianVM.Status = TechStatus;
            ViewBag.StatusVal = (int)TechStatus;
            ViewBag.ByFilter = byFilter;

            // Timestamp.FromDateTime accepts only DateTime values of Utc kind, so each date is
            // converted first. For example, DateTime.Today is local midnight, which
            // ToUniversalTime shifts by the server's UTC offset.
            TechnicianRequest technicianRequest = new()
            {
                Technician = JsonConvert.SerializeObject(technicianVM),
                FromDate = Timestamp.FromDateTime(ViewBag.FromDate.ToUniversalTime()),
                ToDate = Timestamp.FromDateTime(ViewBag.ToDate.ToUniversalTime())
            };


            var techniciansResponse = await new TechnicianManager.TechnicianManagerClient(channel).GetTechniciansListAsync(technicianRequest);
            var technicians = JsonConvert.DeserializeObject<IEnumerable<Technician>>(techniciansResponse.TechnicianList);

            ViewBag.TechnicianList = technicians.ToList();
            // The same list is given both to ViewBag.TechnicianList and to the model's
            // Technicians.Data.
            technicianVM.Technicians = new TechnicianPageVM { Data = ViewBag.TechnicianList };

            ViewBag.Message = msg;
            ViewBag.Status = Status;

            return View(technicianVM);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteTechnician(Guid tId)
        {
            var TechnicianRequest = new TechnicianRequest();
            TechnicianRequest.TechnicianId = tId.ToString() ?? string.Empty;

            var channel = HttpService.CreateChannel();
            var response = await new TechnicianManager.TechnicianManagerClient(channel).DeleteTechnicianAsync(TechnicianRequest);

            if (response.ResponseCode == 200)
            {
                StringValues keys;
                // As in Add, the success message is set only when returnUrl appears in the query
                // string.
                if (Request.Query.TryGetValue("returnUrl", out keys))
                    TempData["Notification"] = "Success| Technician deleted successfully.";
                return RedirectToAction("List", "Technician");
            }
            else
            {
                var error = JsonConvert.DeserializeObject<Error>(response.Error);
                return RedirectToAction("Add", "Technician", new { msg = error.ErrMessage, Status = ApplicationConstants.Error, tId = tId });

            }
        }

        [HttpGet]
        public async Task<IActionResult> GetDocumentById(Guid id)
        {
            var TechnicianRequest = new TechnicianRequest();
            TechnicianRequest.TechnicianId = id.ToString() ?? string.Empty;

            var channel = HttpService.CreateChannel();
            // One request, carrying the technician id, serves both the detail call and the
            // document list call.
            var detailResponse = await new TechnicianManager.TechnicianManagerClient(channel).GetTechnicianDetailAsync(TechnicianRequest);

            var documentsResponse = await new TechnicianManager.TechnicianManagerClient(channel).GetTechnicianDocumentAsync(TechnicianRequest);
            // The document list comes back as a JSON string and is shown through ViewBag.data,
            // while the technician becomes the model.
            List<TechnicianDocsModel> techDocList = JsonConvert.DeserializeObject<List<TechnicianDocsModel>>(documentsResponse.JsonTechDocs);

            Technician technician = detailResponse.Technician != null ? JsonConvert.DeserializeObject<Technician>(detailResponse.Technician) : new Technician() ;
          
            ViewBag.data = techDocList.ToList();
            
            return View(technician);
        }



        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteTechnicianDocument(Guid tdId, Guid tId)
        {
            // The request carries only the document id. tId is used only to return to that
            // technician's Add page, whether the delete succeeds or fails.
            var TechnicianRequest = new TechnicianRequest { TechnicianDocId = tdId.ToString() ?? string.Empty };

            var channel = HttpService.CreateChannel();
            var response = await new TechnicianManager.TechnicianManagerClient(channel).DeleteTechnicianDocumentAsync(TechnicianRequest);

            if (response.ResponseCode == 200)
            {
                TempData["Notification"] = "Success| Technician Document deleted successfully.";
                return RedirectToAction("Add", "Technician", new { tId = tId });
            }
            else
            {
                var error = JsonConvert.DeserializeObject<Error>(response.Error);
                return RedirectToAction("Add", "Technician", new { msg = error.ErrMessage, Status = ApplicationConstants.Error, tId = tId });

            }
        }

        /// <summary>
        /// Streams one stored document by its id, always labelled as application/pdf whatever type
        /// the uploaded file had.
        /// </summary>
        public async Task<IActionResult> ViewDocument(string id)
        {
            var TechnicianRequest = new TechnicianRequest
            {
                TechnicianDocId = id
            };
            var channel = HttpService.CreateChannel();
            var response = await new TechnicianManager.TechnicianManagerClient(channel).GetTechnicianDocumentDetailAsync(TechnicianRequest);

            return File(response.TechDoc.ToArray(), "application/pdf");
        }
        #endregion Technician
    }
}
