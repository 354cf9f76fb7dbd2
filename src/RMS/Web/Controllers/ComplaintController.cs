/*
 * Lets a company's users add, edit, list and delete complaints and download their attachments, all
 * through gRPC clients on a channel opened per request to APIConstant.baseUrl. Most actions read
 * the signed-in user's claims with JWTDecryption.GetTokenDecrypt, and the token's company id is
 * sent with most calls. The form is a GET/POST pair. The GET fills dropdown lists and, for an
 * existing id, the stored values. The POST maps the view model to a ComplaintRequest with
 * base64-encoded uploads, then either redirects to List or re-renders with the service's message.
 * List gathers buildings, units and residents, then requests the complaint page using the
 * residence reply's paging.
 */
using Google.Protobuf.WellKnownTypes;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Net.Http.Headers;
using RMS.Utility.CONSTANT;
using RMS.Utility.Models;
using RMS.Utility.Protos;

namespace RMS.Web.Controllers
{
    using ResidenceRequest = RMS.Utility.Protos.ResidenceRequest;
    public class ComplaintController : Controller
    {
        #region Complaint
        /// <summary>
        /// Serves the add/edit form. An empty cId, which is also what binding gives when the query
        /// omits it, means a new complaint. msg and Status echo a result passed back by a redirect.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Add(string msg, string Status, Guid cId)
        {
            #region View Bag
            ViewBag.Msg = msg;
            ViewBag.Status = Status;
            ViewBag.ListStatus = new[] {
                new SelectListItem { Text = "All", Value = "-1" },
                new SelectListItem { Text = "Pending", Value = "0" },
                new SelectListItem { Text = "Read", Value = "1" },
            };
            #endregion

            // For a new complaint the token VM itself becomes the form model, so its CompanyId and
            // user fields carry into the form.
            ComplaintVM ComplaintVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Complaint.ComplaintClient(channel);
            // A new complaint still triggers the lookup, made with the empty id, only to obtain
            // the building and user lists for the dropdowns. The reply's other fields are ignored.
            if (cId == Guid.Empty)
            {
                ViewBag.Title = "Add Residence";
                ViewBag.IsView = false;
                var lists = await client.GetComplaintByIdAsync(new ComplaintRequest { ComplaintId = cId.ToString(), CompanyId = ComplaintVM.CompanyId.ToString() });
                ComplaintVM.BuildingList = lists.BuildingList;
                ComplaintVM.UserList = lists.UserList;
                return View(ComplaintVM);
            }
            var response = await client.GetComplaintByIdAsync(new ComplaintRequest
            {
                ComplaintId = cId.ToString(),
                CompanyId = ComplaintVM.CompanyId.ToString()
            });

            // An empty message falls through to the edit form. Any other message that is not
            // exactly "All data populated!!" counts as failure and is sent to List as a flash
            // message with the reply's status.
            if (!string.IsNullOrEmpty(response.Msg) &&response.Msg != "All data populated!!" )
            {
                ViewBag.MsgType = response.Status;
                return RedirectToAction(nameof(List), new { Status = response.Status, Msg = response.Msg});
            }

            // The reply's ids and flags go to ViewBag as strings, as well as into the model below.
            ViewBag.Title = "Update Residence";
            ViewBag.IsView = response.IsView;
            ViewBag.ComplaintId = response.ComplaintId;
            ViewBag.IsUpdate = response.IsUpdate;
            ViewBag.CompanyId = response.CompanyId;
            ViewBag.BuildingId = response.BuildingId;
            ViewBag.UnitId = response.UnitId;
            ViewBag.UserId = response.UserId;

            // A fresh VM replaces the token one, so token fields such as CompanyId are not carried
            // into the edit form. Guid.Parse throws FormatException if the service returns an id
            // that is not a GUID.
            ComplaintVM = new ComplaintVM();
            ComplaintVM.BuildingList = response.BuildingList;
            ComplaintVM.BuildingId = Guid.Parse(response.BuildingId);
            ComplaintVM.UnitList = response.UnitList;
            ComplaintVM.UnitId = Guid.Parse(response.UnitId);
            ComplaintVM.UserList = response.UserList;
            ComplaintVM.UserId = Guid.Parse(response.UserId);
            ComplaintVM.Status = response.Status;
            ComplaintVM.Title = response.Title;
            ComplaintVM.Priority = response.Priority;
            // ComplainDate arrives as a protobuf Timestamp, and ToDateTime returns it as a UTC
            // DateTime.
            ComplaintVM.ComplainDate = response.ComplainDate.ToDateTime();
            ComplaintVM.Description = response.Description;

            return View(ComplaintVM);
        }
        /// <summary>
        /// Handles both insert and update. ComplaintId decides which, and the service is told
        /// through IsUpdate.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> Add(ComplaintVM ComplaintVM)
        {
            ComplaintVM tokenVM = JWTDecryption.GetTokenDecrypt(HttpContext);
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Complaint.ComplaintClient(channel);

            #region To Do Activity
            // Both branches stamp ComplainDate with the current local time, so saving an existing
            // complaint replaces its date with the time of the save. IsView is cleared either way.
            if (ComplaintVM.ComplaintId == Guid.Empty)
            {
                ComplaintVM.IsUpdate = false;
                ComplaintVM.IsView = false;
                ComplaintVM.ComplainDate = DateTime.Now;
            }
            else
            {
                ComplaintVM.IsUpdate = true;
                ComplaintVM.IsView = false;
                ComplaintVM.ComplainDate = DateTime.Now;
            }
            // Uploads are read from the raw request form rather than from model binding.
            ComplaintVM.Files = Request.Form.Files;
            #endregion
            #region Model To GRPC Mapping
            var request = new ComplaintRequest();
            request.ComplaintId = ComplaintVM.ComplaintId.ToString();
            // Nulls become empty strings because generated protobuf string setters throw
            // ArgumentNullException on null.
            request.Msg = ComplaintVM.Msg == null ? "" : ComplaintVM.Msg;
            request.Status = ComplaintVM.Status == null ? "" : ComplaintVM.Status;
            request.Title = ComplaintVM.Title == null ? "" : ComplaintVM.Title;
            request.Priority = ComplaintVM.Priority == null ? "" : ComplaintVM.Priority;
            // Timestamp conversion rejects any DateTime whose Kind is not Utc. SpecifyKind only
            // relabels the local clock reading as UTC without shifting it, whereas ToUniversalTime
            // on the following lines converts by the machine's offset.
            request.ComplainDate = DateTime.SpecifyKind(ComplaintVM.ComplainDate, DateTimeKind.Utc).ToTimestamp();
            request.Description = ComplaintVM.Description == null ? "" : ComplaintVM.Description;
            request.CreatedBy = ComplaintVM.CreatedBy.ToString();
            request.CreatedAt = ComplaintVM.CreatedAt.ToUniversalTime().ToTimestamp();
            request.UpdatedBy = ComplaintVM.UpdatedBy == null ? "" : ComplaintVM.UpdatedBy;
            request.UpdatedAt = ComplaintVM.UpdatedAt.ToString() == null ? ComplaintVM.UpdatedAt.ToUniversalTime().ToTimestamp() : ComplaintVM.UpdatedAt.ToUniversalTime().ToTimestamp();
            request.IsDeleted = ComplaintVM.IsDeleted;
            request.IsView = ComplaintVM.IsView;
            request.IsUpdate = ComplaintVM.IsUpdate;
            // The company comes from the token, not from the posted form.
            request.CompanyId = tokenVM.CompanyId.ToString();
            request.BuildingId = ComplaintVM.BuildingId.ToString();
            request.UnitId = ComplaintVM.UnitId.ToString();
            request.UserId = ComplaintVM.UserId.ToString();

            // Each file is read fully into memory and base64-encoded. DocumentByte is overwritten
            // for every file and only holds the current one, and the document name is the file
            // name the client sent.
            if (ComplaintVM.Files.Count() > 0)
            {
                foreach (var File in ComplaintVM.Files)
                {
                    ComplaintDocsModel complaintDocs = new ComplaintDocsModel();
                    complaintDocs.DocumentName = File.FileName;                    

                    using (var ms = new MemoryStream())
                    {
                        File.CopyTo(ms);
                        var fileBytes = ms.ToArray();
                        ComplaintVM.DocumentByte = Convert.ToBase64String(fileBytes);
                    }
                    complaintDocs.DocumentReference = ComplaintVM.DocumentByte;
                    request.Files.Add(complaintDocs);
                }
            }

            // The reply carries the result message and status, plus building, unit and user lists
            // for rebuilding the form.
            var response = await client.ComplaintAddUpdateGrpcAsync(request);

            ComplaintVM.Msg = response.Msg;
            ComplaintVM.Status = response.Status;
            // Success is recognised only by this exact message text. Any other reply, an empty one
            // included, re-renders the form with the message as a model error.
            if (ComplaintVM.Msg != "ComplaintAdd/Update Successfully!!")
            {
                ModelState.AddModelError(string.Empty, ComplaintVM.Msg);
                #region View Bag
                ViewBag.Msg = ComplaintVM.Msg;
                ViewBag.Status = ComplaintVM.Status;
                ViewBag.ListStatus = new[] {
                new SelectListItem { Text = "All", Value = "-1" },
                new SelectListItem { Text = "Pending", Value = "0" },
                new SelectListItem { Text = "Read", Value = "1" },
            };
                #endregion
                // The form shows the status the user submitted rather than the reply's, and the
                // dropdown lists are refilled from the add/update reply.
                var complaintId = ComplaintVM.ComplaintId;
                ComplaintVM.Status = request.Status;
                ComplaintVM.BuildingList = response.BuildingList;
                ComplaintVM.UnitList = response.UnitList;
                ComplaintVM.UserList = response.UserList;
                if (complaintId == Guid.Empty)
                {
                    ViewBag.Title = "Add Residence";
                    ViewBag.IsView = false;
                    return View(ComplaintVM);
                }

                ViewBag.Title = "Update Residence";
                ViewBag.IsView = response.IsView;
                ViewBag.ComplaintId = response.ComplaintId;
                ViewBag.IsUpdate = response.IsUpdate;
                ViewBag.CompanyId = response.CompanyId;
                ViewBag.BuildingId = response.BuildingId;
                ViewBag.UnitId = response.UnitId;
                ViewBag.UserId = response.UserId;
                return View(ComplaintVM);
            }

            #endregion
            // After a success the message and status travel to List as query values.
            return RedirectToAction(nameof(List), new { Status = response.Status, Msg = response.Msg});
        }
        /// <summary>
        /// Filters come from the query string. Omitted dates bind to DateTime.MinValue, omitted ids
        /// to Guid.Empty, and ListStatus defaults to 0. byFilter tells the services whether to
        /// apply the filters.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status, DateTime FromDate, DateTime ToDate, Guid Building, Guid Unit, Utility.Models.Status ListStatus = 0, bool byFilter = false)
        {
            #region bag and viewbag
            ComplaintVM ComplaintVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            // Defaults and filters are copied onto the VM only when binding succeeded and the
            // token carries a company. Otherwise the complaint query uses whatever the token VM
            // holds, and no messages or status list reach ViewBag.
            if (ModelState.IsValid && ComplaintVM.CompanyId != Guid.Empty)
            {
                // An omitted range becomes the last five months up to now. For example, with
                // neither date given, FromDate is now minus 5 months and ToDate is now.
                if (FromDate == new DateTime(0001, 01, 01))
                {
                    FromDate = DateTime.Now;
                    FromDate = FromDate.AddMonths(-5);
                }
                if (ToDate == new DateTime(0001, 01, 01))
                {
                    ToDate = DateTime.Now;
                }
                ComplaintVM.FromDate = FromDate;
                ComplaintVM.ToDate = ToDate;
                ComplaintVM.BuildingId = Building;
                ComplaintVM.UnitId = Unit;
                ComplaintVM.ListStatus = ListStatus;
                ViewBag.Msg = msg;
                ViewBag.Status = Status;
                ViewBag.ListStatus = new[] {
                new SelectListItem { Text = "All", Value = "-1" },
                new SelectListItem { Text = "Pending", Value = "0" },
                new SelectListItem { Text = "Read", Value = "1" },
            };
            }
            #endregion
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            #region getting building list from grpc 
            var client = new RMS.Utility.Protos.Building.BuildingClient(channel);
            var clientForUnit = new RMS.Utility.Protos.Unit.UnitClient(channel);
            // Buildings are fetched with an empty request and copied field by field into
            // BuildingListModel, for the filter dropdown and for each row.
            var grpcModel = await client.GetBuildingListAsync(new EmptyRequest());
            List<BuildingListModel> BuildingList = new List<BuildingListModel>();
            foreach (var item in grpcModel.Data)
            {
                var model = new BuildingListModel
                {
                    BuildingId = item.BuildingId,
                    BuildingName = item.BuildingName,
                    CompanyId = item.CompanyId,
                    CityId = item.CityId,
                    CityName = item.CityName,
                    Address = item.Address,
                    NumberOfFloors = item.NumberOfFloors,
                    PostalCode = item.PostalCode,
                    PhoneNumber = item.PhoneNumber,
                    Email = item.Email,
                    Status = item.Status,
                    CreatedBy = item.CreatedBy,
                    CreatedAt = item.CreatedAt.ToDateTime(),
                    UpdatedBy = item.UpdatedBy,
                    UpdatedAt = item.UpdatedAt.ToDateTime(),
                    IsDeleted = item.IsDeleted,
                    BuildingCode = item.BuildingCode,
                };
                BuildingList.Add(model);
            }
            // Units are looked up for the chosen Building. With no building chosen, the string of
            // Guid.Empty is sent.
            var grpcModelForUnit = await clientForUnit.GetUltiLevelUnitByBuildingIdAsync(new BuildingIdRequest()
            {
                Id = Building.ToString(),
            });
            List<UnitVM> UnitList = new List<UnitVM>();
            foreach (var item in grpcModelForUnit.Unitss)
            {
                var model = new UnitVM
                {
                    UnitId = item.UnitId,
                    UnitNumber = item.UnitNumber,
                };
                UnitList.Add(model);
            }
            #endregion

            #region get resident list from grpc
            var clientForResidence = new RMS.Utility.Protos.Resident.ResidentClient(channel);

            // The residence query also supplies paging: its PageSize, PageNumber and TotalCount
            // are reused for the complaint query below.
            var residences = await clientForResidence.GetResidenceAsync(new ResidenceRequest
            {
                CompanyId = ComplaintVM.CompanyId.ToString(),
                FromDate = DateTime.SpecifyKind(FromDate, DateTimeKind.Utc).ToTimestamp(),
                ToDate = DateTime.SpecifyKind(ToDate, DateTimeKind.Utc).ToTimestamp(),
                BuildingId = ComplaintVM.BuildingId.ToString(),
                UnitId = ComplaintVM.UnitId.ToString(),
                ListStatus = (Utility.Protos.Status)ComplaintVM.ListStatus,
                ByFilter = byFilter
            });

            // Any message at all from the residence service is treated as refused access and
            // redirects to the error page.
            if (!string.IsNullOrEmpty(residences.Msg))
            {
                return RedirectToAction(nameof(ErrorController.PermissionDenied), "Error", new { msg = residences.Msg, Status = residences.Status });
            }

            var residentsVM = new ComplaintVM();
            residentsVM.Residents = new List<ResidentVM>();

            foreach (ResidenceRespModel data in residences.Data)
            {
                var resident = new ResidentVM
                {
                    ResidenceName = data.ResidenceName,
                };
                residentsVM.Residents.Add(resident);
            }

            ViewBag.BuildingList = BuildingList;
            ViewBag.UnitList = UnitList;
            ViewBag.MsgType = residences.Status;
            #endregion    

            ComplaintVM paging = new ComplaintVM();
            paging.PerPageRecord = residences.PageSize;
            paging.PageNumber = residences.PageNumber;
            paging.TotalCount = residences.TotalCount;

            #region getting complaint from grpc 
            var clientForComplaint = new RMS.Utility.Protos.Complaint.ComplaintClient(channel);

            // OffsetValue receives the page number from the residence reply, so the complaint page
            // follows whatever page that service reports.
            var complaints = await clientForComplaint.ComplaintListGrpcAsync(new RMS.Utility.Protos.ComplaintListRequest
            {
                CompanyId = ComplaintVM.CompanyId.ToString(),
                FromDate = ComplaintVM.FromDate.ToUniversalTime().ToTimestamp(),
                ToDate = ComplaintVM.ToDate.ToUniversalTime().ToTimestamp(),
                BuildingId = ComplaintVM.BuildingId.ToString(),
                UnitId = ComplaintVM.UnitId.ToString(),
                ListStatus = (RMS.Utility.Protos.Status)ComplaintVM.ListStatus,
                OffsetValue = paging.PageNumber,
                PageSize = paging.PerPageRecord,
                ByFilter = byFilter
            });
            // When there are no complaints, the view renders with a null model.
            if (complaints.Data == null || complaints.Data.Count == 0)
            {
                return View();
            }
            // Every row gets the full building list, and its BuildingId is parsed from
            // BuildingIdWeb. Guid.Parse throws FormatException if that value is not a GUID.
            for (int i = 0; i < complaints.Data.Count; i++)
            {
                complaints.Data[i].BuildingList = BuildingList;
                complaints.Data[i].BuildingId = Guid.Parse(complaints.Data[i].BuildingIdWeb);
            }

            // The page count assumes 10 rows per page: a TotalCount of 23 gives 2.3, which rounds
            // up to 3. The count and the resident list are attached only to the last row of the
            // page.
            complaints.Data[complaints.Data.Count - 1].PageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(complaints.TotalCount) / 10));

            complaints.Data[complaints.Data.Count - 1].Residents = new List<ResidentVM>();

            foreach (ResidentVM data in residentsVM.Residents)
            {
                var model = new ResidentVM
                {
                    ResidenceName = data.ResidenceName
                };
                complaints.Data[complaints.Data.Count - 1].Residents.Add(model);
            }
            #endregion

            return View(complaints.Data);
        }


        /// <summary>
        /// Returns the units of a building as the raw gRPC reply serialized to JSON. buildingId is
        /// passed to the unit service exactly as received.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> AjaxMethod(string buildingId)
        {
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var clientForUnit = new RMS.Utility.Protos.Unit.UnitClient(channel);
            UnitsList unitsList = await clientForUnit.GetUltiLevelUnitByBuildingIdAsync(new BuildingIdRequest()
            {
                Id = buildingId
            });

            return Json(unitsList);
        }
        #endregion

        #region Document
        /// <summary>
        /// Streams an attachment only when it belongs to a complaint of the caller's company. The
        /// document is fetched by id, and then the company's complaint list is searched for a file
        /// with that DocumentId.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> GetDocumentById(Guid id)
        {
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);

            var client = new RMS.Utility.Protos.Complaint.ComplaintClient(channel);

            ComplaintDocsModel document = await client.GetDocumentByIdGrpcAsync(new DocumentRequest
            {
                Id = id.ToString()
            });
            // The list request sets only CompanyId, so filters and paging stay at their protobuf
            // defaults.
            var complaints = await client.ComplaintListGrpcAsync(new RMS.Utility.Protos.ComplaintListRequest { CompanyId = JWTDecryption.GetTokenDecrypt(HttpContext).CompanyId.ToString() });
            // A document that is missing, that belongs elsewhere, or that the service answers with
            // a message yields an empty octet-stream download named "Document Not Found", not an
            // error status.
            if (string.IsNullOrEmpty(document.Msg) && complaints.Data.Any(complaint => complaint.Files.Any(file => file.DocumentId == id.ToString())))
            {
                if (document.DocumentReference == null)
                {
                    return new FileStreamResult(new MemoryStream(), new MediaTypeHeaderValue("application/octet-stream"))
                    {
                        FileDownloadName = "Document Not Found"
                    };
                }

                // DocumentReference must be a data URI, and the payload after the first comma is
                // decoded: "data:<type>;base64,<payload>" gives "<payload>". A value without a
                // comma makes index 1 throw IndexOutOfRangeException, and invalid base64 throws
                // FormatException.
                string dataUri = document.DocumentReference;
                string[] dataUriParts = dataUri.Split(',');
                byte[] bytes = Convert.FromBase64String(dataUriParts[1]);
                FileStreamResult fileStreamResult = new FileStreamResult(new MemoryStream(bytes), new MediaTypeHeaderValue("application/octet-stream"));
                fileStreamResult.FileDownloadName = document.DocumentName;

                return fileStreamResult;
            }
            else
            {
                return new FileStreamResult(new MemoryStream(), new MediaTypeHeaderValue("application/octet-stream"))
                {
                    FileDownloadName = "Document Not Found"
                };
            }
        }
        #endregion

        /// <summary>
        /// Requires an antiforgery token. The request carries the id, the token's UpdatedBy and the
        /// current UTC time, and the service's message is then shown on List.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteComplaint(Guid cId)
        {
            ComplaintVM ComplaintVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Complaint.ComplaintClient(channel);
            var response = await client.DeleteComplaintAsync(new ComplaintRequest
            {
                ComplaintId = cId.ToString(),
                UpdatedBy = ComplaintVM.UpdatedBy,
                UpdatedAt = DateTime.Now.ToUniversalTime().ToTimestamp()
            });

            return RedirectToAction(nameof(ComplaintController.List), "Complaint", new { msg = response.Msg, Status = response.Status });

        }
    }
}
