using Google.Protobuf.WellKnownTypes;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using RMS.Utility.Models;
using Grpc.Net.Client;
using RMS.Utility.CONSTANT;
using RMS.Utility.Protos;

namespace RMS.Web.Controllers
{
    public class FacilityBookingController : Controller
    {
        #region FacilityBooking
        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status, DateTime FromDate, DateTime ToDate, Guid UserId, Guid FacilityId ,StatusModel ListStatus = 0, bool byFilter = false)
        {
            #region bag and viewbag
            FacilityBookingVM FacilityBookingVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            if (ModelState.IsValid && FacilityBookingVM.CompanyId != Guid.Empty)
            {                
                FacilityBookingVM.FromDate = FromDate;
                FacilityBookingVM.ToDate = ToDate;
                FacilityBookingVM.FacilityId = FacilityId;
                FacilityBookingVM.UserId = UserId;
                FacilityBookingVM.ListStatus = ListStatus;
                ViewBag.Msg = msg;
                ViewBag.Status = Status;
                ViewBag.ListStatus = new[] {
                new SelectListItem { Text = "All", Value = "-1" },
                new SelectListItem { Text = "Active", Value = "0" },
                new SelectListItem { Text = "Rejected", Value = "1" },
                new SelectListItem { Text = "Cancelled", Value = "2" },
            };
            }
            #endregion
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client1 = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            var grpcModel = await client1.GetFacilityListAsync(new EmptyRequest());
            List<FacilityVM> FacilityList = new List<FacilityVM>();
            foreach (var item in grpcModel.Data)
            {
                var model = new FacilityVM
                {
                    FacilityId = item.FacilityId,
                    FacilityType = item.FacilityType,
                    CompanyId = item.CompanyId,
                    Payment = item.Payment,
                    Description = item.Description,
                    Status = item.Status,
                    CreatedBy = item.CreatedBy,
                    FromDateTime = item.FromDateTime.ToDateTime(),
                    ToDateTime = item.ToDateTime.ToDateTime(),
                    CreatedAt = item.CreatedAt.ToDateTime(),
                    UpdatedBy = item.UpdatedBy,
                    UpdatedAt = item.UpdatedAt.ToDateTime(),
                    IsDeleted = item.IsDeleted,
                };
                FacilityList.Add(model);
            }

            ViewBag.FacilityList = FacilityList;

            var client = new RMS.Utility.Protos.User.UserClient(channel);
            var grpcModel1 = await client.GetUserListAsync(new EmptyRequest());
            List<UserVM> UserList = new List<UserVM>();
            foreach (var item in grpcModel1.Data)
            {
                var model = new UserVM
                {
                    UserId = item.UserId,
                    UserName = item.UserName,
                };
                UserList.Add(model);
            }

            ViewBag.UserList = UserList;

            client1 = new RMS.Utility.Protos.Facility.FacilityClient(channel);

            var request = await client1.FacilityBookingListGrpcAsync(new RMS.Utility.Protos.FacilityBookingListRequest
            {
                CompanyId = FacilityBookingVM.CompanyId.ToString(),
                FromDate = FacilityBookingVM.FromDate.ToUniversalTime().ToTimestamp(),
                ToDate = FacilityBookingVM.ToDate.ToUniversalTime().ToTimestamp(),
                FacilityId = FacilityBookingVM.FacilityId.ToString(),
                UserId = FacilityBookingVM.UserId.ToString(),
                ListStatus = (RMS.Utility.Protos.StatusModel)(int)FacilityBookingVM.ListStatus,
                ByFilter = byFilter
            });
            ViewData["pageSubTitle"] = "Facility bookings";
            ViewBag.Roles = System.Enum.GetValues<AccountRoleModel>().ToList();
            ViewBag.PageList = new FacilityBookingsList(request.Data);
            if (string.IsNullOrEmpty(request.Msg))
            {
                return View(FacilityBookingVM);
            }
            else
            {
                ViewBag.Failed = request.Msg;
                return View();
            }
        }

        [HttpGet]
        public async Task<IActionResult> StatusUpdateFacilityBooking(Guid fbId, Utility.Models.Status status)
        {
            FacilityBookingVM FacilityBookingVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            var request = await client.FacilityBookingGrpcAsync(new FacilityBookingRequest
            {
                FacilityBookingId = fbId.ToString(),
                Status = (RMS.Utility.Protos.Status)(int)status,
                UpdatedBy = FacilityBookingVM.UpdatedBy,
                UpdatedAt = DateTime.Now.ToUniversalTime().ToTimestamp()
            });

            return RedirectToAction(nameof(FacilityBookingController.List), "FacilityBooking", new { msg = request.Msg, Status = request.Status });
        }

        [HttpGet]
        public async Task<IActionResult> DeleteFacilityBooking(Guid fbId)
        {
            FacilityBookingVM FacilityBookingVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            var request = await client.FacilityBookingGrpcAsync(new FacilityBookingRequest
            {
                FacilityBookingId = fbId.ToString(),
                UpdatedBy = FacilityBookingVM.UpdatedBy,
                UpdatedAt = DateTime.Now.ToUniversalTime().ToTimestamp()
            });

            return RedirectToAction(nameof(FacilityBookingController.List), "FacilityBooking", new { msg = request.Msg, Status = request.Status });

        }
        #endregion
    }
}
