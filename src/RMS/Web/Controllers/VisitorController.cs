/*
 * Lists a residence's visitors through a filter form, serves unit ids for a chosen building over
 * AJAX, and deletes single visitors. List builds a VisitorVM from the query and lets a buildingId
 * query value override the bound building. It converts the result to a filter for
 * GetVisitorsFilterAsync and also loads residence and building ids from the Tenants service for
 * the view. AjaxMethod answers with JSON rather than redirecting, so its error path returns the
 * exception message as a JSON string.
 */
using Grpc.Net.Client;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.WebUtilities;
using RMS.Utility.Common;
using RMS.Utility.Models;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RMS.Web.Controllers
{
    using ResidenceRequest = RMS.Utility.Common.ResidenceRequest;
    public class VisitorController : Controller
    {
        #region List View
        //Method to get any visitor based on (Filter) properties
        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status, DateTime FromDate, DateTime ToDate, Guid Building, Guid Unit, string ListStatus, bool byFilter)
        {
            try
            {
                //Session
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                //GEt Residence, this is to be able to filter the user's required
                ResidenceRequest residence = await new Tenants.TenantsClient(GrpcHelper.GetFrameworkChannel()).GetResidenceByIdAsync(
                    new ResidenceRequestId { Id = user.ResidenceId.ToString() });

                // The ids of the residences in the returned residence header go to the view as an
                // array.
                ViewBag.residenceId = residence.ResidenceHeader.Residence.Select(res => res.Id).ToArray();

                //Handling the defaults
                VisitorVM visitor = new()
                {
                    FromDate = FromDate,
                    ToDate = ToDate,
                    Building = Building,
                    Unit = Unit,
                    ListStatus = ListStatus,
                    ByFilter = byFilter
                };

                //From Ajax
                if (Request.Query["buildingId"].ToString() != "")
                {
                    // new Guid throws FormatException on malformed text, which ends in the error
                    // redirect. A valid value overrides the bound Building below.
                    ViewBag.FilterBuilding = new Guid(Request.Query["buildingId"].ToString());
                    // The flag is the string "true", not a bool.
                    ViewBag.AjaxTrigger = "true";
                }

                //Get the Request to populate building filter
                ResidenceRequest residenceRequest = await new Tenants.TenantsClient(GrpcHelper.GetFrameworkChannel()).GetResidenceRequestAsync(
                new ResidenceRequestId
                {
                    Id = user.ResidenceId.ToString()
                });
                // Building ids of the request's ResidenceWorks feed the view's building filter.
                ViewBag.royalBuildings = residenceRequest.ResidenceWorks.Select(buildResi => buildResi.Id).ToArray();
                // ViewBag returns null for a key never set, so without a buildingId query value
                // the bound Building is kept. For example, ?buildingId=X replaces Building with X
                // before the filter is built.
                visitor.Building = ViewBag.FilterBuilding ?? visitor.Building;

                // Written back so the view sees the building that was actually used for filtering.
                ViewBag.FilterBuilding = visitor.Building;


                //Filter request to grpc
                VisitorRequestFilter filterRequest = visitor.ToVisitorRequestProto();

                //Request
                VisitorsList visitorList = await new Visitors.VisitorsClient(GrpcHelper.GetFrameworkChannel()).GetVisitorsFilterAsync(filterRequest);

                // The result is mapped with ToUtilityBuildingModelsList before rendering.
                return View(visitorList.ToUtilityBuildingModelsList());


            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = AlertType.danger.ToString() });
            }

        }

        #endregion

        #region AJAX implementation
        /// <summary>
        /// Returns the ids of the units of buildingId as a JSON array. buildingId is passed on as
        /// text without parsing.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> AjaxMethod(string buildingId)
        {
            try
            {
                //Get the data based on building id
                UnitsList getUnits = await new Units.UnitsClient(GrpcHelper.GetFrameworkChannel()).GetBuildingIdUnitAsync(
                    new BuildingIdRequest { BuildingId = buildingId });

                //Return unit id's from the received JSON
                return Json(getUnits.AllUnits.Select(unit => unit.Id).ToList());
            }
            catch (Exception ex)
            {
                // On failure the caller receives a JSON string instead of the id array.
                return Json(ex.Message);
            }

        }
        #endregion

        #region Visitor Delete
        //Method to delete expired visitor
        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteVisitor(Guid vId)
        {
            try
            {
                // Deletes by vId through DeleteVisitorAsync. The first response message is shown
                // on List, and an empty message list throws into the catch.
                VisitorResponse response = await new Visitors.VisitorsClient(GrpcHelper.GetFrameworkChannel()).DeleteVisitorAsync(
                    new VisitorIdRequest { VisitorId = vId.ToString() });

                return RedirectToAction("List", "Visitor", new { Message = response.Response[0], Type = AlertType.success.ToString() });

            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = AlertType.danger.ToString() });
            }

        }

        #endregion
    }
}
