/*
 * Shows and changes facility bookings for the signed-in user's company through gRPC. List gathers
 * facilities and users for its filters, then the filtered bookings. Status change, delete and add
 * each send a FacilityBookingRequest to the same booking RPC and redirect with the service's
 * message. The detail endpoints take a row id such as "UserDetail_<id>" and resolve it against the
 * company's bookings through the private Booking helper. They then return a partial view or a JSON
 * flag.
 */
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
        /// <summary>
        /// Omitted dates bind to DateTime.MinValue, omitted ids to Guid.Empty, and ListStatus to 0.
        /// byFilter tells the service whether to apply these values.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status, DateTime FromDate, DateTime ToDate, Guid UserId, Guid FacilityId ,StatusModel ListStatus = 0, bool byFilter = false)
        {
            #region bag and viewbag
            FacilityBookingVM FacilityBookingVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            // Filters are copied onto the token VM only when binding succeeded and a company is
            // present. Otherwise the token VM's own values are sent.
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
            var facilityClient = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            // All facilities are fetched with an empty request and mapped into FacilityVM for the
            // filter dropdown.
            var grpcModel = await facilityClient.GetFacilityListAsync(new EmptyRequest());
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

            var userClient = new RMS.Utility.Protos.User.UserClient(channel);
            // All users are fetched the same way, keeping only id and name for the user filter.
            var grpcModelForUser = await userClient.GetUserListAsync(new EmptyRequest());
            List<UserVM> UserList = new List<UserVM>();
            foreach (var item in grpcModelForUser.Data)
            {
                var model = new UserVM
                {
                    UserId = item.UserId,
                    UserName = item.UserName,
                };
                UserList.Add(model);
            }

            ViewBag.UserList = UserList;

            facilityClient = new RMS.Utility.Protos.Facility.FacilityClient(channel);

            // The booking query is scoped to the token's company. Dates pass through
            // ToUniversalTime because protobuf timestamps need UTC.
            var bookings = await facilityClient.FacilityBookingListGrpcAsync(new RMS.Utility.Protos.FacilityBookingListRequest
            {
                CompanyId = FacilityBookingVM.CompanyId.ToString(),
                FromDate = FacilityBookingVM.FromDate.ToUniversalTime().ToTimestamp(),
                ToDate = FacilityBookingVM.ToDate.ToUniversalTime().ToTimestamp(),
                FacilityId = FacilityBookingVM.FacilityId.ToString(),
                UserId = FacilityBookingVM.UserId.ToString(),
                ListStatus = FacilityBookingVM.ListStatus,
                ByFilter = byFilter
            });
            ViewData["pageSubTitle"] = "Facility bookings";
            // Roles holds every AccountRoleModel value.
            ViewBag.Roles = System.Enum.GetValues<AccountRoleModel>().ToList();
            ViewBag.PageList = new FacilityBookingsList(bookings.Data);
            // A message from the service means failure: the view gets no model and the message
            // goes to ViewBag.Failed. PageList is set in either case.
            if (string.IsNullOrEmpty(bookings.Msg))
            {
                return View(FacilityBookingVM);
            }
            else
            {
                ViewBag.Failed = bookings.Msg;
                return View();
            }
        }

        /// <summary>
        /// Changes a booking's status through a GET link. The model Status is cast to the proto
        /// enum by numeric value, so both enums must keep the same numbering.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> StatusUpdateFacilityBooking(Guid fbId, Utility.Models.Status status)
        {
            FacilityBookingVM FacilityBookingVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            var response = await client.FacilityBookingGrpcAsync(new FacilityBookingRequest
            {
                FacilityBookingId = fbId.ToString(),
                Status = (RMS.Utility.Protos.Status)status,
                UpdatedBy = FacilityBookingVM.UpdatedBy,
                UpdatedAt = DateTime.Now.ToUniversalTime().ToTimestamp()
            });

            return RedirectToAction(nameof(FacilityBookingController.List), "FacilityBooking", new { msg = response.Msg, Status = response.Status });
        }

        /// <summary>
        /// Calls the same booking RPC as the status change but sets no Status, so the proto enum's
        /// default value is sent.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteFacilityBooking(Guid fbId)
        {
            FacilityBookingVM FacilityBookingVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            var response = await client.FacilityBookingGrpcAsync(new FacilityBookingRequest
            {
                FacilityBookingId = fbId.ToString(),
                UpdatedBy = FacilityBookingVM.UpdatedBy,
                UpdatedAt = DateTime.Now.ToUniversalTime().ToTimestamp()
            });

            return RedirectToAction(nameof(FacilityBookingController.List), "FacilityBooking", new { msg = response.Msg, Status = response.Status });

        }

        /// <summary>
        /// The form's model is the company's facility list.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Add(string msg, string Status)
        {
            FacilityBookingVM FacilityBookingVM = JWTDecryption.GetTokenDecrypt(HttpContext);
            ViewBag.Msg = msg;
            ViewBag.Status = Status;

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            var facilities = await client.FacilityListGrpcAsync(new FacilityListRequest { CompanyId = FacilityBookingVM.CompanyId.ToString() });
            return View(facilities.Data);
        }

        // The booking is made for the signed-in user on the date at the preferred time, as entered.
        [HttpPost]
        public async Task<IActionResult> Add(Guid FacilityId, DateTime BookingDate, TimeSpan PreferredTime)
        {
            FacilityBookingVM FacilityBookingVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            // The request carries the facility, the combined time and the token's UpdatedBy.
            // BookingDate.Date drops any time part before PreferredTime is added, so a posted date
            // at 17:00 with a preferred time of 09:30 gives 09:30 that day. SpecifyKind then
            // labels that time UTC without shifting it.
            var response = await client.FacilityBookingGrpcAsync(new FacilityBookingRequest
            {
                FacilityId = FacilityId.ToString(),
                BookingDate = DateTime.SpecifyKind(BookingDate.Date + PreferredTime, DateTimeKind.Utc).ToTimestamp(),
                UpdatedBy = FacilityBookingVM.UpdatedBy,
                UpdatedAt = DateTime.Now.ToUniversalTime().ToTimestamp()
            });
            // HasStatus is true only if the reply set its optional Status field. Without it the
            // user returns to Add with the message and Status "False"; with it, to List.
            if (!response.HasStatus)
                return RedirectToAction(nameof(Add), new { msg = response.Msg, Status = "False" });
            return RedirectToAction(nameof(List), new { msg = response.Msg, Status = response.Status });
        }

        // The list's row buttons send the booking id behind a prefix (UserDetail_<id>).
        private async Task<FacilityBookingModel> Booking(GrpcChannel channel, string id)
        {
            // Only the company's bookings are searched. The id keeps what follows the first
            // underscore, so "UserDetail_abc" gives "abc", and an id with no underscore is used
            // whole because IndexOf returns -1. A null id matches nothing, since protobuf strings
            // are never null.
            FacilityBookingVM FacilityBookingVM = JWTDecryption.GetTokenDecrypt(HttpContext);
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            var bookings = await client.FacilityBookingListGrpcAsync(new FacilityBookingListRequest { CompanyId = FacilityBookingVM.CompanyId.ToString() });
            return bookings.Data.FirstOrDefault(booking => booking.FacilityBookingId == id?.Substring(id.IndexOf('_') + 1));
        }

        [HttpGet]
        public async Task<IActionResult> GetBookingDetail(string id)
        {
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            // A null result covers both a bad id and a booking of another company; both give 404.
            var booking = await Booking(channel, id);
            if (booking == null)
                return NotFound();
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            var facilities = await client.GetFacilityListAsync(new EmptyRequest());
            // The facility type is found by comparing FacilityIdWeb with the booking's FacilityId.
            // No match leaves ViewBag.Facility null.
            ViewBag.Facility = facilities.Data.FirstOrDefault(facility => facility.FacilityIdWeb == booking.FacilityId)?.FacilityType;
            return PartialView(booking);
        }

        [HttpGet]
        public async Task<IActionResult> GetUserDetail(string id)
        {
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var booking = await Booking(channel, id);
            if (booking == null)
                return NotFound();
            // Users come from a separate service at Utility.Constants.GrpcServiceUrl, on a second
            // channel. The whole list is fetched and searched for the booking's UserId, and a
            // missing user gives the partial view a null model.
            using var usersChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var users = await new UsersGRPC.UsersGRPCClient(usersChannel).GetUsersListAsync(new Google.Protobuf.WellKnownTypes.Empty());
            return PartialView(users.Users.FirstOrDefault(user => user.Id == booking.UserId));
        }

        // The page opens its account-booking modal on success, asked from an account registration's row (AccountBookingDetail_<id>): when the id names a booking of the company.
        [HttpGet]
        public async Task<IActionResult> GetUserAccountBooking(string id)
        {
            // The JSON is {"success": true or false} and carries no booking data.
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            return Json(new { success = await Booking(channel, id) != null });
        }
        #endregion
    }
}
