/*
 * Lists, creates, edits and deletes weekly slots for a facility by passing each request to a slots
 * gRPC service, with records carried as JSON strings inside the protobuf messages. The GET Add
 * action loads facilities for a dropdown and, for an existing slot, the stored record, which it
 * maps into the form's fields. The POST Add action maps the form back and calls
 * CreateOrUpdateSlot. Whether a day is open is not stored: a closed day has both its times set to
 * zero, so the two Add actions must follow the same convention. When the service reports a
 * failure, the user is sent back to the Add page with the error message in the query string.
 */
using Google.Protobuf;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using RMS.Utility;
using static RMS.Utility.Constants;
using RMS.Utility.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RMS.Web.Controllers
{
    /// <summary>
    /// Each action opens its own channel through HttpService.CreateChannel and builds a new client
    /// for each call, so the controller keeps no state between requests.
    /// </summary>
    public class SlotController : Controller
    {
        #region Slot
        [HttpGet]
        public async Task<IActionResult> Add(string msg, string Status, Guid sId)
        {
            Slot Slot = new();

            var channel = HttpService.CreateChannel();
            var facilitiesResponse = await new FacilityManager.FacilityManagerClient(channel).GetFacilitiesListAsync(new FacilityRequest());
            // The facility list arrives as a JSON string. Each facility becomes a dropdown item
            // whose value is its id as text, which the POST action later parses back with
            // Guid.Parse.
            var facilities = JsonConvert.DeserializeObject<IEnumerable<Facility>>(facilitiesResponse.FacilityList);
            ViewBag.facilities = facilities.Select(x =>
                new SelectListItem
                {
                    Value = x.FacilityId.ToString(),
                    Text = x.FacilityName
                }
              );

            if (sId != Guid.Empty)
            {
                var SlotRequest = new SlotRequest();
                SlotRequest.SlotId = sId.ToString() ?? string.Empty;

                var detailResponse = await new SlotsManager.SlotsManagerClient(channel).GetSlotDetailAsync(SlotRequest);
                Slot = JsonConvert.DeserializeObject<Slot>(detailResponse.Slot);

                // The stored model and the form use different names for the user count
                // (NumberOfUsers and NumberOfUser), so each day's count is copied across for the
                // view to bind.
                Slot.Mon.NumberOfUser = Slot.Mon.NumberOfUsers;
                Slot.Tue.NumberOfUser = Slot.Tue.NumberOfUsers;
                Slot.Wed.NumberOfUser = Slot.Wed.NumberOfUsers;
                Slot.Thu.NumberOfUser = Slot.Thu.NumberOfUsers;
                Slot.Fri.NumberOfUser = Slot.Fri.NumberOfUsers;
                Slot.Sat.NumberOfUser = Slot.Sat.NumberOfUsers;
                Slot.Sun.NumberOfUser = Slot.Sun.NumberOfUsers;

                // A day counts as closed only when both times are zero, which matches how the POST
                // action stores closed days. For example, 00:00 to 08:00 is open, and 00:00 to
                // 00:00 is closed.
                Slot.Mon.IsOpen = (Slot.Mon.OpeningTime == TimeSpan.Zero && Slot.Mon.ClosingTime == TimeSpan.Zero) ? false : true;
                Slot.Tue.IsOpen = (Slot.Tue.OpeningTime == TimeSpan.Zero && Slot.Tue.ClosingTime == TimeSpan.Zero) ? false : true;
                Slot.Wed.IsOpen = (Slot.Wed.OpeningTime == TimeSpan.Zero && Slot.Wed.ClosingTime == TimeSpan.Zero) ? false : true;
                Slot.Thu.IsOpen = (Slot.Thu.OpeningTime == TimeSpan.Zero && Slot.Thu.ClosingTime == TimeSpan.Zero) ? false : true;
                Slot.Fri.IsOpen = (Slot.Fri.OpeningTime == TimeSpan.Zero && Slot.Fri.ClosingTime == TimeSpan.Zero) ? false : true;
                Slot.Sat.IsOpen = (Slot.Sat.OpeningTime == TimeSpan.Zero && Slot.Sat.ClosingTime == TimeSpan.Zero) ? false : true;
                Slot.Sun.IsOpen = (Slot.Sun.OpeningTime == TimeSpan.Zero && Slot.Sun.ClosingTime == TimeSpan.Zero) ? false : true;
            }

            ViewBag.Message = msg;
            ViewBag.Status = Status;

            return View(Slot);
        }

        [HttpPost]
        public async Task<IActionResult> Add(SlotVM Slot)
        {
            var channel = HttpService.CreateChannel();
            // Guid.Parse throws a FormatException if the posted facility value is not a GUID
            // string, and this happens before any service call is made.
            Guid facilityId = Guid.Parse(Slot.FacilityId);

            var SlotRequest = new SlotRequest();
            // An empty SlotId means a new slot. Comparing the string forms gives the same result
            // as comparing the GUIDs themselves.
            if (Slot.SlotId.ToString() != Guid.Empty.ToString())
            {
                SlotRequest.SlotId = Slot.SlotId.ToString();

                var detailResponse = await new SlotsManager.SlotsManagerClient(channel).GetSlotDetailAsync(SlotRequest);
                var storedSlot = JsonConvert.DeserializeObject<Slot>(detailResponse.Slot);

                // Counts are copied from the form's NumberOfUser back into the stored
                // NumberOfUsers, which reverses the mapping done in the GET action.
                storedSlot.Mon.NumberOfUsers = Slot.Mon.NumberOfUser;
                storedSlot.Tue.NumberOfUsers = Slot.Tue.NumberOfUser;
                storedSlot.Wed.NumberOfUsers = Slot.Wed.NumberOfUser;
                storedSlot.Thu.NumberOfUsers = Slot.Thu.NumberOfUser;
                storedSlot.Fri.NumberOfUsers = Slot.Fri.NumberOfUser;
                storedSlot.Sat.NumberOfUsers = Slot.Sat.NumberOfUser;
                storedSlot.Sun.NumberOfUsers = Slot.Sun.NumberOfUser;

                // When a day is unticked, its times are forced to zero whatever the form held, so
                // the GET action reads that day back as closed.
                storedSlot.Mon.OpeningTime = (Slot.Mon.IsOpen) ? Slot.Mon.OpeningTime : TimeSpan.Zero;
                storedSlot.Tue.OpeningTime = (Slot.Tue.IsOpen) ? Slot.Tue.OpeningTime : TimeSpan.Zero;
                storedSlot.Wed.OpeningTime = (Slot.Wed.IsOpen) ? Slot.Wed.OpeningTime : TimeSpan.Zero;
                storedSlot.Thu.OpeningTime = (Slot.Thu.IsOpen) ? Slot.Thu.OpeningTime : TimeSpan.Zero;
                storedSlot.Fri.OpeningTime = (Slot.Fri.IsOpen) ? Slot.Fri.OpeningTime : TimeSpan.Zero;
                storedSlot.Sat.OpeningTime = (Slot.Sat.IsOpen) ? Slot.Sat.OpeningTime : TimeSpan.Zero;
                storedSlot.Sun.OpeningTime = (Slot.Sun.IsOpen) ? Slot.Sun.OpeningTime : TimeSpan.Zero;

                storedSlot.Mon.ClosingTime = (Slot.Mon.IsOpen) ? Slot.Mon.ClosingTime : TimeSpan.Zero;
                storedSlot.Tue.ClosingTime = (Slot.Tue.IsOpen) ? Slot.Tue.ClosingTime : TimeSpan.Zero;
                storedSlot.Wed.ClosingTime = (Slot.Wed.IsOpen) ? Slot.Wed.ClosingTime : TimeSpan.Zero;
                storedSlot.Thu.ClosingTime = (Slot.Thu.IsOpen) ? Slot.Thu.ClosingTime : TimeSpan.Zero;
                storedSlot.Fri.ClosingTime = (Slot.Fri.IsOpen) ? Slot.Fri.ClosingTime : TimeSpan.Zero;
                storedSlot.Sat.ClosingTime = (Slot.Sat.IsOpen) ? Slot.Sat.ClosingTime : TimeSpan.Zero;
                storedSlot.Sun.ClosingTime = (Slot.Sun.IsOpen) ? Slot.Sun.ClosingTime : TimeSpan.Zero;
                storedSlot.FacilityId = facilityId;

                SlotRequest.Slot = JsonConvert.SerializeObject(storedSlot);
            }
            else
            {
                // DayOfWeek is set on each new WorkingHour here, whereas the edit path keeps the
                // DayOfWeek values already stored.
                Slot newSlot = new Slot
                {
                    Mon = new WorkingHour
                    {
                        DayOfWeek = DayOfWeek.Monday,
                        NumberOfUsers = Slot.Mon.NumberOfUser,
                        OpeningTime = (Slot.Mon.IsOpen) ? Slot.Mon.OpeningTime : TimeSpan.Zero,
                        ClosingTime = (Slot.Mon.IsOpen) ? Slot.Mon.ClosingTime : TimeSpan.Zero,
                    },
                    Tue = new WorkingHour
                    {
                        DayOfWeek = DayOfWeek.Tuesday,
                        NumberOfUsers = Slot.Tue.NumberOfUser,
                        OpeningTime = (Slot.Tue.IsOpen) ? Slot.Tue.OpeningTime : TimeSpan.Zero,
                        ClosingTime = (Slot.Tue.IsOpen) ? Slot.Tue.ClosingTime : TimeSpan.Zero,
                    },
                    Wed = new WorkingHour
                    {
                        DayOfWeek = DayOfWeek.Wednesday,
                        NumberOfUsers = Slot.Wed.NumberOfUser,
                        OpeningTime = (Slot.Wed.IsOpen) ? Slot.Wed.OpeningTime : TimeSpan.Zero,
                        ClosingTime = (Slot.Wed.IsOpen) ? Slot.Wed.ClosingTime : TimeSpan.Zero,
                    },
                    Thu = new WorkingHour
                    {
                        DayOfWeek = DayOfWeek.Thursday,
                        NumberOfUsers = Slot.Thu.NumberOfUser,
                        OpeningTime = (Slot.Thu.IsOpen) ? Slot.Thu.OpeningTime : TimeSpan.Zero,
                        ClosingTime = (Slot.Thu.IsOpen) ? Slot.Thu.ClosingTime : TimeSpan.Zero,
                    },
                    Fri = new WorkingHour
                    {
                        DayOfWeek = DayOfWeek.Friday,
                        NumberOfUsers = Slot.Fri.NumberOfUser,
                        OpeningTime = (Slot.Fri.IsOpen) ? Slot.Fri.OpeningTime : TimeSpan.Zero,
                        ClosingTime = (Slot.Fri.IsOpen) ? Slot.Fri.ClosingTime : TimeSpan.Zero,
                    },
                    Sat = new WorkingHour
                    {
                        DayOfWeek = DayOfWeek.Saturday,
                        NumberOfUsers = Slot.Sat.NumberOfUser,
                        OpeningTime = (Slot.Sat.IsOpen) ? Slot.Sat.OpeningTime : TimeSpan.Zero,
                        ClosingTime = (Slot.Sat.IsOpen) ? Slot.Sat.ClosingTime : TimeSpan.Zero,
                    },
                    Sun = new WorkingHour
                    {
                        DayOfWeek = DayOfWeek.Sunday,
                        NumberOfUsers = Slot.Sun.NumberOfUser,
                        OpeningTime = (Slot.Sun.IsOpen) ? Slot.Sun.OpeningTime : TimeSpan.Zero,
                        ClosingTime = (Slot.Sun.IsOpen) ? Slot.Sun.ClosingTime : TimeSpan.Zero,
                    },
                    FacilityId = facilityId
                };
                SlotRequest.Slot = JsonConvert.SerializeObject(newSlot);
            }

            // Both cases use the same CreateOrUpdateSlot call, and SlotRequest carries a SlotId
            // only on the edit path.
            var response = await new SlotsManager.SlotsManagerClient(channel).CreateOrUpdateSlotAsync(SlotRequest);

            // A ResponseCode of 200 counts as success. Any other code is treated as failure, and
            // the Error JSON is parsed for its message.
            if (response.ResponseCode == 200)
            {
                // The notification holds a status word and a message separated by a pipe. The
                // message says Created or Updated depending on whether the posted SlotId was
                // empty.
                TempData["Notification"] = "Success| Slot " + (Slot.SlotId == Guid.Empty ? "Created" : "Updated") + " successfully.";
                return RedirectToAction("List", "Slot");
            }
            else
            {
                var error = JsonConvert.DeserializeObject<Error>(response.Error);

                // On failure, the user returns to the Add form with sId kept, so an edit reopens
                // the same slot, while a create (empty sId) shows a blank form with the message.
                return RedirectToAction("Add", "Slot", new { msg = error.ErrMessage, Status = ApplicationConstants.Error, sId = Slot.SlotId });
            }
        }

        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status)
        {
            // Fetches every slot in one call and hands the list to the view through
            // ViewBag.SlotList rather than as the model.
            var channel = HttpService.CreateChannel();

            var response = await new SlotsManager.SlotsManagerClient(channel).GetSlotsListAsync(new SlotRequest());
            var res = JsonConvert.DeserializeObject<IEnumerable<Slot>>(response.SlotList);

            ViewBag.SlotList = res.ToList();

            return View();
        }

        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteSlot(Guid sId)
        {
            var SlotRequest = new SlotRequest();
            SlotRequest.SlotId = sId.ToString() ?? string.Empty;

            var channel = HttpService.CreateChannel();
            var response = await new SlotsManager.SlotsManagerClient(channel).DeleteSlotAsync(SlotRequest);

            if (response.ResponseCode == 200)
            {
                TempData["Notification"] = "Success| Slot deleted successfully.";
                return RedirectToAction("List", "Slot");
            }
            else
            {
                var error = JsonConvert.DeserializeObject<Error>(response.Error);

                // A failed delete lands on the Add page for that slot, where the service's error
                // message is shown above the edit form.
                return RedirectToAction("Add", "Slot", new { msg = error.ErrMessage, Status = ApplicationConstants.Error, sId = sId });
            }
        }
        #endregion Slot
    }
}
