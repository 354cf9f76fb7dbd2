/*
 * Manages a company's facilities through gRPC with an add/edit form pair, a list and delete, each
 * on a channel opened per request. The signed-in user's token supplies the company id that scopes
 * the lookups and saves. The GET form loads an existing facility or starts blank. The POST maps
 * the view model to a FacilityRequest, filling unset dates with the current time, and then either
 * redirects to List or re-renders the form with the service's message. Delete first checks that
 * the facility is in the company's list.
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
    public class FacilityController : Controller
    {
        #region Facility
        /// <summary>
        /// An empty fId opens a blank form from the token VM without calling the service.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Add(string msg, string Status, Guid fId)
        {
            #region View Bag
            ViewBag.Msg = msg;
            ViewBag.Status = Status;
            ViewBag.ListStatus = new[] {
                new SelectListItem { Text = "All", Value = "-1" },
                new SelectListItem { Text = "Active", Value = "0" },
                new SelectListItem { Text = "Rejected", Value = "1" },
                new SelectListItem { Text = "Cancelled", Value = "2" },
            };
            #endregion

            FacilityVM FacilityVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            if (fId == Guid.Empty)
            {
                ViewBag.Title = "Add Facility";
                ViewBag.IsView = false;
                return View(FacilityVM);
            }
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            var response = await client.GetFacilityByIdAsync(new FacilityRequest
            {
                FacilityId = fId.ToString(),
                CompanyId = FacilityVM.CompanyId.ToString()
            });

            // Only an empty message or the exact text "All data populated!!" lets the edit form
            // open. Any other message redirects to List with that message and status.
            if (!string.IsNullOrEmpty(response.Msg) && response.Msg != "All data populated!!")
            {
                ViewBag.MsgType = response.Status;
                return RedirectToAction(nameof(List), new { Status = response.Status, Msg = response.Msg });
            }

            ViewBag.Title = "Update Facility";
            ViewBag.IsView = response.IsView;
            ViewBag.FacilityId = response.FacilityId;
            ViewBag.IsUpdate = response.IsUpdate;
            ViewBag.CompanyId = response.CompanyId;

            // A fresh VM is filled from the reply, so token fields are not carried over. The
            // Timestamp values come back as UTC DateTimes.
            FacilityVM = new FacilityVM();
            FacilityVM.FacilityType = response.FacilityType;
            FacilityVM.Payment = response.Payment;
            FacilityVM.FromDateTime = response.FromDateTime.ToDateTime();
            FacilityVM.ToDateTime = response.ToDateTime.ToDateTime();
            FacilityVM.Status = response.Status;
            FacilityVM.IsUpdate = response.IsUpdate;
            FacilityVM.Description = response.Description;

            return View(FacilityVM);
        }
        /// <summary>
        /// Saves a new facility or updates an existing one, depending on whether FacilityId is
        /// empty.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> Add(FacilityVM facilityVM)
        {
            FacilityVM tokenVM = JWTDecryption.GetTokenDecrypt(HttpContext);
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);

            #region To Do Activity
            // Both branches replace an unset date with the current local time; an unset date is
            // DateTime.MinValue, what binding gives for a blank field. Only IsUpdate differs
            // between the two branches.
            if (facilityVM.FacilityId == Guid.Empty)
            {
                facilityVM.IsUpdate = false;
                facilityVM.IsView = false;
                facilityVM.FromDateTime = facilityVM.FromDateTime == default ? DateTime.Now : facilityVM.FromDateTime;
                facilityVM.ToDateTime = facilityVM.ToDateTime == default ? DateTime.Now : facilityVM.ToDateTime;
            }
            else
            {
                facilityVM.IsUpdate = true;
                facilityVM.IsView = false;
                facilityVM.FromDateTime = facilityVM.FromDateTime == default ? DateTime.Now : facilityVM.FromDateTime;
                facilityVM.ToDateTime = facilityVM.ToDateTime == default ? DateTime.Now : facilityVM.ToDateTime;
            }
            #endregion
            #region Model To GRPC Mapping
            var request = new FacilityRequest();
            request.FacilityId = facilityVM.FacilityId.ToString();
            // Nulls become empty strings because protobuf string setters throw on null.
            request.Msg = facilityVM.Msg == null ? "" : facilityVM.Msg;
            request.Status = facilityVM.Status == null ? "" : facilityVM.Status;
            request.FacilityType = facilityVM.FacilityType == null ? "" : facilityVM.FacilityType;
            request.Payment = facilityVM.Payment == null ? "" : facilityVM.Payment;
            request.Description = facilityVM.Description == null ? "" : facilityVM.Description;
            // Timestamp conversion refuses non-UTC values, so SpecifyKind marks the entered local
            // time as UTC without shifting it: 10:00 entered is sent as 10:00 UTC.
            request.FromDateTime = DateTime.SpecifyKind(facilityVM.FromDateTime, DateTimeKind.Utc).ToTimestamp();
            request.ToDateTime = DateTime.SpecifyKind(facilityVM.ToDateTime, DateTimeKind.Utc).ToTimestamp();
            request.CreatedBy = facilityVM.CreatedBy.ToString();
            request.CreatedAt = facilityVM.CreatedAt.ToUniversalTime().ToTimestamp();
            request.UpdatedBy = facilityVM.UpdatedBy == null ? "" : facilityVM.UpdatedBy;
            request.UpdatedAt = facilityVM.UpdatedAt.ToString() == null ? facilityVM.UpdatedAt.ToUniversalTime().ToTimestamp() : facilityVM.UpdatedAt.ToUniversalTime().ToTimestamp();
            request.IsDeleted = facilityVM.IsDeleted;
            request.IsView = facilityVM.IsView;
            request.IsUpdate = facilityVM.IsUpdate;
            // The company comes from the token, not from the form.
            request.CompanyId = tokenVM.CompanyId.ToString();

            var response = await client.FacilityAddUpdateGrpcAsync(request);

            facilityVM.Msg = response.Msg;
            facilityVM.Status = response.Status;
            // Only this exact text counts as success. Any other reply re-renders the form with the
            // message as a model error and the status the user submitted.
            if (facilityVM.Msg != "FacilityAdd/Update Successfully!!")
            {
                ModelState.AddModelError(string.Empty, facilityVM.Msg);
                #region View Bag
                ViewBag.Msg = facilityVM.Msg;
                ViewBag.Status = facilityVM.Status;
                ViewBag.ListStatus = new[] {
                new SelectListItem { Text = "All", Value = "-1" },
                new SelectListItem { Text = "Active", Value = "0" },
                new SelectListItem { Text = "Rejected", Value = "1" },
                new SelectListItem { Text = "Cancelled", Value = "2" },
            };
                #endregion
                var facilityId = facilityVM.FacilityId;
                facilityVM.Status = request.Status;
                if (facilityId == Guid.Empty)
                {
                    ViewBag.Title = "Add Facility";
                    ViewBag.IsView = false;
                    return View(facilityVM);
                }

                ViewBag.Title = "Update Facility";
                ViewBag.IsView = response.IsView;
                ViewBag.FacilityId = response.FacilityId;
                ViewBag.IsUpdate = response.IsUpdate;
                ViewBag.CompanyId = response.CompanyId;
                return View(facilityVM);
            }

            #endregion
            return RedirectToAction(nameof(List), new { Status = response.Status, Msg = response.Msg });
        }
        /// <summary>
        /// Lists the company's facilities. An empty result still renders the view, with
        /// ViewBag.Failed set.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status)
        {
            #region bag and viewbag
            FacilityVM FacilityVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            // Messages and the status list reach ViewBag only when binding succeeded and the token
            // has a company.
            if (ModelState.IsValid && FacilityVM.CompanyId != Guid.Empty)
            {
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
            #region single normal List solution
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);

            var facilities = await client.FacilityListGrpcAsync(new FacilityListRequest
            {
                CompanyId = FacilityVM.CompanyId.ToString()
            });
            if (facilities.Data == null || facilities.Data.Count == 0)
            {
                ViewBag.Failed = "No Record Found";
            }
            #endregion
            return View(facilities.Data);
        }

        /// <summary>
        /// Deletes only after finding fId among the company's facilities. Otherwise it redirects to
        /// List with "Facility not found." and Status "False".
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteFacility(Guid fId)
        {
            FacilityVM FacilityVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Facility.FacilityClient(channel);
            var facilities = await client.FacilityListGrpcAsync(new FacilityListRequest { CompanyId = FacilityVM.CompanyId.ToString() });
            // FacilityId is compared directly with the Guid, so string formatting plays no part in
            // the match.
            if (!facilities.Data.Any(facility => facility.FacilityId == fId))
            {
                return RedirectToAction(nameof(FacilityController.List), "Facility", new { msg = "Facility not found.", Status = "False" });
            }
            var response = await client.DeleteFacilityAsync(new FacilityRequest
            {
                FacilityId = fId.ToString(),
                UpdatedBy = FacilityVM.UpdatedBy,
                UpdatedAt = DateTime.Now.ToUniversalTime().ToTimestamp()
            });

            return RedirectToAction(nameof(FacilityController.List), "Facility", new { msg = response.Msg, Status = response.Status });

        }
        #endregion

    }
}
