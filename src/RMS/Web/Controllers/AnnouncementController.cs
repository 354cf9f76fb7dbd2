/*
 * Creates, lists, shows and deletes announcements, delegating storage to the announcement, users
 * and units gRPC services at Constants.GrpcServiceUrl. The create form gets dropdowns built from
 * the Frequency, Inform and Notice enums, plus the full user list. Submitting it first uploads
 * each attached file and collects the returned paths, then sends a single AnnouncementRequest.
 * Listing and deleting both fetch the common announcement list and keep only the items whose
 * CreatedBy is the signed-in user's NameIdentifier claim. Each service call opens its own
 * GrpcChannel, which is disposed when its scope ends.
 */
using Grpc.Net.Client;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using RMS.Utility;
using RMS.Utility.Models;
using RMS.Utility.Models.Enum;
using System.Security.Claims;
using static AnnouncementGRPC;
using static UnitsGRPC;
using static UsersGRPC;

namespace RMS.Web.Controllers
{
    using ResidenceRequest = RMS.Utility.Models.Enum.ResidenceRequest;
    public class AnnouncementController : Controller
    {
        #region CreateAnnouncement
        /// <summary>
        /// Builds the create form. ExpiryDate starts at today's date with no time part, and the
        /// selected Frequency, InformFor and Notice start as OneTime, Manager and Important. Each
        /// dropdown option carries the enum description as Text and the numeric value as Value.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Add(string msg, string Status, Guid aId)
        {
            var AnnouncementVM = new AnnouncementVM
            {
                ExpiryDate = DateTime.Now.Date,
                Frequencies = Enum.GetValues(typeof(Frequency))
                   .Cast<Frequency>()
                   .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                   {
                       Text = Common.GetEnumDescription(dr),
                       Value = ((int)dr).ToString("D")
                   }),

                InformFors = Enum.GetValues(typeof(Inform))
                   .Cast<Inform>()
                   .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                   {
                       Text = Common.GetEnumDescription(dr),
                       Value = ((int)dr).ToString("D")
                   }),

                Notices = Enum.GetValues(typeof(Notice))
                   .Cast<Notice>()
                   .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                   {
                       Text = Common.GetEnumDescription(dr),
                       Value = ((int)dr).ToString("D")
                   }),
                message = msg,
                messageStatus = Status
            };
            AnnouncementVM.Frequency = Frequency.OneTime;
            AnnouncementVM.InformFor = Inform.Manager;
            AnnouncementVM.Notice = Notice.Important;
            using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var grpcModel = new UsersGRPCClient(grpcChannel);
            // All users are fetched for the form; the Empty request carries no filter.
            UsersList? usersList = await grpcModel.GetUsersListAsync(new Google.Protobuf.WellKnownTypes.Empty
            {
            });
            IEnumerable<UserVM> usersVM = MapUserViewModel.MapToUserViewModelList(usersList);

            AnnouncementVM.UsersVM = usersVM;

            return View(AnnouncementVM);
        }

        /// <summary>
        /// Saves a new announcement. Any exception from an upload or from the save call is caught
        /// and turned into a redirect back to Add, with status N and the exception's message.
        /// Success redirects to List with status Y.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> Add(AnnouncementVM announcementVM)
        {
            try
            {

                AnnouncementRequest announcementRequest = new AnnouncementRequest();


                List<string> uploadedFiles = new List<string>();
                if (announcementVM.Files != null)
                {
                    // Each file is uploaded in a separate call on its own channel, in the order
                    // given. A non-empty returned Path goes into DocsUpload, but every Path, even
                    // an empty one, is also added to uploadedFiles. For example, replies "a", ""
                    // and "b" give DocsUpload two entries, while UploadedPath becomes "a,,b".
                    foreach (var formFile in announcementVM.Files)
                    {
                        using var ms = new MemoryStream();
                        formFile.CopyTo(ms);
                        var fileBytes = ms.ToArray();
                        using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
                        var grpcModel = new AnnouncementGRPCClient(grpcChannel);
                        var response = await grpcModel.UploadImageAsync(new AnnouncementRequest
                        {
                            ImageData = Google.Protobuf.ByteString.CopyFrom(fileBytes),
                            FileName = formFile.FileName
                        });
                        if (!string.IsNullOrEmpty(response.Path))
                        {
                            announcementRequest.DocsUpload.Add(response.Path);
                        }
                        uploadedFiles?.Add(response.Path);

                    }
                }
                // All values are sent as strings: Amount through ToString and the enums by name.
                // ExpiryDate and CreatedOn go through ToShortDateString, whose format follows the
                // server's current culture. IsActive is always true for a new announcement.
                announcementRequest.Amount = announcementVM.Amount.ToString();
                announcementRequest.Description = announcementVM.AnnDescription;
                announcementRequest.ExpiryDate = announcementVM.ExpiryDate.ToShortDateString();
                announcementRequest.Frequency = announcementVM.Frequency.ToString();
                announcementRequest.InformFor = announcementVM.InformFor.ToString();
                announcementRequest.IsActive = true;
                announcementRequest.Notice = announcementVM.Notice.ToString();
                announcementRequest.AnnouncementFor = announcementVM.AnnouncementFor.ToString();
                announcementRequest.UploadedPath = string.Join(",", uploadedFiles);
                announcementRequest.CreatedOn = DateTime.Now.ToShortDateString();
                announcementRequest.Title = announcementVM.Title;
                announcementRequest.CreatedBy = User.FindFirstValue(ClaimTypes.NameIdentifier);
                // BuildingId and UnitId are set only when they are not Guid.Empty, so an
                // unselected building or unit leaves the request field at its default.
                if(!string.IsNullOrEmpty(announcementVM.BuildingId.ToString()) && announcementVM.BuildingId != Guid.Empty)
                    announcementRequest.BuildingId = announcementVM.BuildingId.ToString();
                if(!string.IsNullOrEmpty(announcementVM.UnitId.ToString()) && announcementVM.UnitId != Guid.Empty)
                    announcementRequest.UnitId = announcementVM.UnitId.ToString();

                using GrpcChannel? announcementGrpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
                var announcementGrpcModel = new AnnouncementGRPCClient(announcementGrpcChannel);
                var result = await announcementGrpcModel.AddAnnouncementDetailsAsync(announcementRequest);
                // The service signals success with "Y". Any other value sends the user back to the
                // form with the service's message and skips the success redirect.
                if (result.Success != "Y")
                    return RedirectToAction(nameof(Add), new { Status = "N", msg = result.Message });

            }
            catch (Exception e)
            {
                return RedirectToAction(nameof(Add), new { Status = "N", msg = e.Message });
            }
            return RedirectToAction(nameof(List), new { Status = "Y", msg = "New Announcement created Successfully  " });
        }
        #endregion

        /// <summary>
        /// Returns the units of the given building as a JSON array of UnitsVM. The buildingId
        /// string is passed through as the request's Id without being parsed.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> AjaxMethod(string buildingId)
        {
            using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var grpcModel = new UnitsGRPCClient(grpcChannel);
            UnitsList? unitsList = await grpcModel.GetUnitsListAsync(new UnitIdRequest
            {
                Id = buildingId
            });
            IEnumerable<UnitsVM> unitsVM = MapUnitViewModel.MapToUnitViewModelList(unitsList);
            return Json(unitsVM);
        }

        /// <summary>
        /// Shows the signed-in user's announcements, plus the ids of the buildings and units tied
        /// to that user. The announcement list is fetched unfiltered and then narrowed by
        /// CreatedBy. Guid.Parse throws if the NameIdentifier claim is absent or is not a GUID.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status, DateTime FromDate, DateTime ToDate,Guid Building,Guid Unit,string ListStatus,bool byFilter)
        {
            IEnumerable<AnnouncementVM> announcements = new List<AnnouncementVM>();
            using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var grpcModel = new AnnouncementGRPCClient(grpcChannel);
            AnnouncementsList? announcementsList = await grpcModel.GetAnnouncementCommonlistAsync(new Google.Protobuf.WellKnownTypes.Empty
            {

            });
            announcements = MapAnnouncementViewModel.MapToAnnouncementModelList(announcementsList);

            string userId = User.FindFirstValue(ClaimTypes.NameIdentifier);

            var AnnouncementVM = new AnnouncementVM
            {
                message = msg,
                messageStatus = Status,
                StartFilterDate = FromDate,
                EndFilterDate = ToDate,
                Frequencies = Enum.GetValues(typeof(Frequency))
                   .Cast<Frequency>()
                   .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                   {
                       Text = Common.GetEnumDescription(dr),
                       Value = ((int)dr).ToString("D")
                   }),

                InformFors = Enum.GetValues(typeof(Inform))
                   .Cast<Inform>()
                   .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                   {
                       Text = Common.GetEnumDescription(dr),
                       Value = ((int)dr).ToString("D")
                   }),
                Notices = Enum.GetValues(typeof(Notice))
                   .Cast<Notice>()
                   .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                   {
                       Text = Common.GetEnumDescription(dr),
                       Value = ((int)dr).ToString("D")
                   }),
                announcementsVM = announcements.Where(g => g.CreatedBy == Guid.Parse(userId)).ToList()
            };
            using GrpcChannel? usersGrpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
          
            var usersGrpcModel = new UsersGRPCClient(usersGrpcChannel);
            // The owner's buildings are looked up by the user's id, and their BuildingId values
            // become OwnerBuildings.
            UsersList usersList = await usersGrpcModel.GetOwnerBuildingListAsync(new UserIdRequest
            {
                Id = User.FindFirstValue(ClaimTypes.NameIdentifier)
            });
            IEnumerable<UserVM> usersVM = MapUserViewModel.MapToUserViewModelList(usersList);

            AnnouncementVM.OwnerBuildings= usersVM.Select(a => a.BuildingId);


            using var UnitsGrpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var unitsGrpcModel = new UnitsGRPCClient(UnitsGrpcChannel);

            // The residence query sends those building ids as one comma-joined string, together
            // with the user id. For example, two buildings give "id1,id2", and no buildings give
            // an empty string.
            ResidenceRequest residenceReq = new ResidenceRequest
            {
                BuildingId = string.Join(",", AnnouncementVM.OwnerBuildings),
                UserId = User.FindFirstValue(ClaimTypes.NameIdentifier)
            };
            ResidenceResponse residenceResponse = await unitsGrpcModel.GetGetOwnerResidenceAsync(residenceReq);

            // Each returned unit Id is parsed to a Guid, and an Id that is not a valid GUID makes
            // Guid.Parse throw. MyUnits and OwnerBuildings are deferred Select queries, so they
            // are evaluated again whenever the view enumerates them.
            AnnouncementVM.MyUnits = residenceResponse.ObjUnits.Select(p => Guid.Parse(p.Id));

            return View(AnnouncementVM);
        }

        /// <summary>
        /// Passes the service's document model for the announcement straight to the view, without
        /// mapping.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> GetDocumentById(Guid id)
        {
            using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var grpcModel = new AnnouncementGRPCClient(grpcChannel);
            AnnouncementDocsModel anDocumentsVM = await grpcModel.GetDocumentsByAnnouncementIdAsync(new AnnouncementRequest
            {
                Id = id.ToString()
            });
            return View(anDocumentsVM);
        }

        /// <summary>
        /// Deletes an announcement only when the common list holds one with this id created by the
        /// current user. Otherwise it redirects with status N and "Announcement not found." before
        /// any delete call. A null delete reply leaves msg and status empty.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteAnnouncement(Guid aId)
        {
            string msg = "";
            string status = "";
            using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var grpcModel = new AnnouncementGRPCClient(grpcChannel);
            AnnouncementsList? announcementsList = await grpcModel.GetAnnouncementCommonlistAsync(new Google.Protobuf.WellKnownTypes.Empty());
            if (!MapAnnouncementViewModel.MapToAnnouncementModelList(announcementsList).Any(g => g.Id == aId && g.CreatedBy == Guid.Parse(User.FindFirstValue(ClaimTypes.NameIdentifier))))
                return RedirectToAction(nameof(List), new { Status = "N", msg = "Announcement not found." });
            AnnouncementResponse response = await grpcModel.DeleteAnnouncementDetailsAsync(new AnnouncementRequest
            {
                Id = aId.ToString()
            });

            if (response != null)
            {
                msg = response.Message;
                status = response.Success;
            }
            return RedirectToAction(nameof(List), new { Status = status, msg = msg });
        }


    }


}
