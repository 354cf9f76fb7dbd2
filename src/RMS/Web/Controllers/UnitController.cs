/*
 * Serves the MVC pages for a residence's units. Each action reads the session user from the JWT,
 * calls the Residences, Tenants, Units or Users gRPC service through a new client on
 * GrpcHelper.GetFrameworkChannel(), and then renders a view or redirects. Most calls are scoped by
 * the session's ResidenceId and BuildingId, so the actions expect a residence to have been picked;
 * View GET sends the user to Residence/List when none is set. Bulk creation posts from View and
 * lands on UnitRequest, which DeleteAllUnit also returns to. Every action turns any exception into
 * a redirect to Home/MessageControl carrying the exception text.
 */
using Grpc.Net.Client;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.WebUtilities;
using RMS.Utility.Common;
using RMS.Utility.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RMS.Web.Controllers
{
    using ResidenceRequest = RMS.Utility.Common.ResidenceRequest;
    using ResidencesList = RMS.Utility.Common.ResidencesList;
    /// <summary>
    /// The controller has no fields. Each request rebuilds its state from the token and the
    /// services, so actions share nothing between calls.
    /// </summary>
    public class UnitController : Controller
    {
        #region Add method
        /// <summary>
        /// Fills the add form with the session's building and residence, using Guid.Empty for
        /// either when it is missing. It also loads unit and parking names from the residence's
        /// parking data for the view's pickers.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Add(string msg, string Status)
        {
            try
            {

                //Session
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                //Model
                GetUnits model = new()
                {
                    BuildingId = user.BuildingId ?? Guid.Empty,
                    ResidenceId = user.ResidenceId ?? Guid.Empty,
                };

                //Drop downs
                var residencesClient = new Residences.ResidencesClient(GrpcHelper.GetFrameworkChannel());
                // The ?? fallback keeps the id a well-formed Guid string even when the session has
                // no residence.
                ResidencesList dropDowns = await residencesClient.GetResidenceParkingDataAsync(new ResidenceRequest
                {

                    Id = (user.ResidenceId ?? Guid.Empty).ToString(),
                });
                // Both lists are projected from the same response entries in the same order, so
                // index i of ViewBag.Unit and index i of ViewBag.Parking describe the same entry.
                ViewBag.Unit = dropDowns.GetProtoResidencesParkingsResponse.Select(uReq => uReq.Unit).ToList();
                ViewBag.Parking = dropDowns.GetProtoResidencesParkingsResponse.Select(uReq => uReq.Parking).ToList();

                // This class declares its own View actions, so a plain View(model) with a GetUnits
                // argument would bind to the POST action View(GetUnits) and call it instead of
                // rendering. base.View reaches Controller.View.
                return base.View(model);
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the user. "danger" is the same text that
                // AlertType.danger.ToString() produces in the other actions.
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = "danger" });
            }

        }
        #endregion
        #region View method
        /// <summary>
        /// Shows the request identified by rId next to a bulk-entry form bound to the session's
        /// building and residence. The residence check runs before any service call, so a user
        /// without one never reaches the Tenants lookup.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> View(string msg, string Status, Guid rId)
        {
            try
            {
                //Session
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                //Check if not selecting residence
                if (user.ResidenceId == null)
                {
                    return RedirectToAction("List", "Residence");
                }

                //Model
                GetUnits model = new()
                {
                    BuildingId = user.BuildingId ?? Guid.Empty,
                    ResidenceId = user.ResidenceId ?? Guid.Empty,
                };

                //Get Request
                ResidenceRequest residenceRequest = await new Tenants.TenantsClient(GrpcHelper.GetFrameworkChannel()).GetResidenceRequestAsync(
                new ResidenceRequestId
                {
                    Id = rId.ToString()
                });
                //ViewBag
                ViewBag.rId = rId.ToString();
                // rId goes to the view as text, alongside the request converted by
                // ToResidenceRequestViewModel.
                ViewBag.ResidenceRequest = residenceRequest.ToResidenceRequestViewModel();

                // This again uses base.View, because View(model) would resolve to the POST
                // overload below.
                return base.View(model);
            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = "danger" });
            }

        }

        /// <summary>
        /// Creates all posted units in one CreateUnitBulkAsync call. The building and residence
        /// come from the posted form model, not from the session. It then redirects to UnitRequest
        /// with a success or error alert.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> View(GetUnits model)
        {
            try
            {

                GrpcChannel channel = GrpcHelper.GetFrameworkChannel();

                // Units is a get-only protobuf repeated field, so the collection initializer adds
                // the converted names to it rather than assigning a new list.
                UnitResponse unitResponse = await new Units.UnitsClient(channel).CreateUnitBulkAsync(
                        new UnitBulk
                        {
                            ResidenceId = model.ResidenceId.ToString(),
                            BuildingId = model.BuildingId.ToString(),
                            Units = { model.Units.ToRepeatedField() }
                        });

                // A non-empty ProtoUnitAndParkingsResponse counts as success. For example, posting
                // units A and B gives a message that names A and B, followed by the parking names
                // of the returned entries, each list joined by ToStrWithSeparator.
                if (unitResponse.ProtoUnitAndParkingsResponse.Count > 0)
                {
                    return RedirectToAction("UnitRequest", "Unit", new { Message = $"Unidades {model.Units.ToList().ToStrWithSeparator()} se guardaron con éxito." + unitResponse.ProtoUnitAndParkingsResponse.Select(s => s.Parking).ToList().ToStrWithSeparator(),
                        type = AlertType.success.ToString() });
                }
                else
                {
                    // When the result is empty, the first service message is shown. If there is no
                    // message, FirstOrDefault yields null and the interpolation renders it as an
                    // empty string.
                    return RedirectToAction("UnitRequest", "Unit", new { Message = $"{unitResponse.Response.FirstOrDefault()}", type = AlertType.danger.ToString() });

                }

            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = AlertType.danger.ToString() });
            }

        }


        #endregion
        #region Edit method
        /// <summary>
        /// Loads one unit by uId and bId for editing and prepares the owner, nature and parking
        /// pickers. A non-empty fromRequest switches the owner picker from the residence's
        /// administrators to a single fixed choice.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Edit(string msg, string Status, Guid uId, Guid bId, string fromRequest)
        {
            try
            {
                //Session
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);


                //Owner drop down
                //Check if is from user to ignore the owner dropdown
                if (!string.IsNullOrEmpty(fromRequest))
                {
                    // Opened from a request, the owner choice is fixed to "Residente" and the
                    // fromRequest value is handed to the view as ViewBag.FromUserId.
                    ViewBag.Owner = new[] { "Residente" };
                    ViewBag.FromUserId = fromRequest;
                }
                else
                {
                    //Need to get the owners
                    UsersListResidenceIdRequest requestUsers = new()
                    {
                        BuildingId = user.BuildingId.ToString(),
                        ResidenceId = user.ResidenceId.ToString()
                    };

                    // Nullable Guid ToString gives an empty string when there is no value. A
                    // missing session id is therefore sent as empty text here, unlike the
                    // Guid.Empty text that Add sends.
                    UsersList getUsers = await new Users.UsersClient(GrpcHelper.GetFrameworkChannel()).GetUsersResidenceIdAsync(requestUsers);

                    // Owner candidates are the users whose AccountRole is Administrador. Each
                    // becomes a select option, with "Name" passed as both arguments of
                    // ToSelectOptionList.
                    ViewBag.Owner = getUsers.AllUsers.Where(x => x.AccountRole == AccountRole.Administrador).Select(x => new { x.Name, x.Id })
                        .ToList().ToSelectOptionList("Name", "Name");



                }

                // The nature choices are a fixed list and come from no service.
                ViewBag.Nature = new[] { "Propietario", "Inquilino", "Renta" };

                //Drop downs
                ResidencesList dropDowns = await new Residences.ResidencesClient(GrpcHelper.GetFrameworkChannel()).GetResidenceParkingDataAsync(
                    new ResidenceRequest
                    {
                        Id = user.ResidenceId.ToString()
                    });
                // Only parking names are offered here; unlike Add, no unit list goes into ViewBag.
                ViewBag.Parking = dropDowns.GetProtoResidencesParkingsResponse.Select(x => x.Parking).ToList();

                //Model
                Unit unit = await new Units.UnitsClient(GrpcHelper.GetFrameworkChannel()).GetUnitAsync(
                        new UnitRequestId
                        {
                            UnitId = uId.ToString(),
                            BuildingId = bId.ToString()
                        });

                // The fetched unit is mapped to its view model, which the form binds and posts
                // back to Edit POST.
                return View(unit.ToUnitViewModel());

            }
            catch (Exception ex)
            {

                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = "danger" });

            }

        }

        /// <summary>
        /// Converts the edited view model with ToUnitProto and sends it to CreateUnitAsync, then
        /// returns to the View page. Only a thrown exception leads to the error page; the returned
        /// UnitResponse decides nothing.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> Edit(UnitVM unit)
        {
            try
            {
                UnitResponse unitResponse = await new Units.UnitsClient(GrpcHelper.GetFrameworkChannel()).CreateUnitAsync(
                unit.ToUnitProto());

                // No rId is passed, so model binding gives the View GET action Guid.Empty for rId.
                return RedirectToAction("View", "Unit");

            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = AlertType.danger.ToString() });
            }

        }
        #endregion
        #region List
        /// <summary>
        /// Lists the residence summaries built from GetResidencesAndUnitsAndParkingsByBIdAsync for
        /// the session residence, or for Guid.Empty when none is set.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status)
        {
            try
            {
                //Session
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                // Interpolating the enum yields its C# member name "Arnull", not the OriginalName
                // "ARNull". Only a role string spelled exactly "Arnull" matches, and such users go
                // to the dashboard before any service call.
                if (user.Role == $"{AccountRoleModel.Arnull}") return RedirectToAction("Index", "Dashboard");

                //Get all the units
                ResidencesList residences = await new Residences.ResidencesClient(GrpcHelper.GetFrameworkChannel()).GetResidencesAndUnitsAndParkingsByBIdAsync(
                    new ResidenceUnitRequest { ResidenceId = (user.ResidenceId ?? Guid.Empty).ToString() });

                // The response is reshaped by ToProtoFrameworkResidenceSummaryList, and only its
                // Residences collection reaches the view.
                return View(residences.ToProtoFrameworkResidenceSummaryList().Residences);
            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = "danger" });
            }

        }
        #endregion

        #region ViewBuilding method
        /// <summary>
        /// Shows the request rId together with the units of the session's residence, narrowed to
        /// the session's building.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> ViewBuilding(string msg, string Status, Guid rId)
        {
            try
            {

                //Sesión
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                //Get the Request
                ResidenceRequest residenceRequest = await new Tenants.TenantsClient(GrpcHelper.GetFrameworkChannel()).GetResidenceRequestAsync(
                    new ResidenceRequestId
                    {
                        Id = rId.ToString()
                    });

                //Get Units for this residence
                UnitsList getUnits = await new Units.UnitsClient(GrpcHelper.GetFrameworkChannel()).GetResidenceIdUnitAsync(new ResidenceIdRequest
                {
                    ResidenceId = user.ResidenceId.ToString()
                });

                //ViewBag
                ViewBag.rId = rId.ToString();
                ViewBag.ResidenceRequest = residenceRequest.ToResidenceRequestViewModel();

                // The filter compares id strings. A unit is kept only when its ResidenceId and
                // BuildingId text equal the session ids rendered by Guid.ToString, which is
                // lowercase with hyphens.
                return View(getUnits.AllUnits
                    .Where(unit => unit.ResidenceId == user.ResidenceId.ToString() && unit.BuildingId == user.BuildingId.ToString()).ToList());
            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = "danger" });
            }


        }
        #endregion
        #region ViewUnit
        /// <summary>
        /// Gives the same unit list as ViewBuilding without the request lookup. Units are fetched
        /// by residence and kept only where both residence and building equal the session's.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> ViewUnit(string msg, string Status, Guid bId)
        {
            try
            {
                //Sesión
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                //Get Units for this building
                UnitsList getUnits = await new Units.UnitsClient(GrpcHelper.GetFrameworkChannel()).GetResidenceIdUnitAsync(new ResidenceIdRequest
                {
                    ResidenceId = (user.ResidenceId ?? Guid.Empty).ToString()
                });

                return View(getUnits.AllUnits
                    .Where(unit => unit.ResidenceId == user.ResidenceId.ToString() && unit.BuildingId == user.BuildingId.ToString()).ToList());
            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = "danger" });
            }


        }
        #endregion

        #region UnitRequest
        /// <summary>
        /// Lists whatever GetUnitRequestUnitsAsync returns for the session residence, with no
        /// further filtering. View POST and DeleteAllUnit redirect here with their alerts.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> UnitRequest(string msg, string Status)
        {
            try
            {
                //Session
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                //Get List of Units
                UnitsList unitsList = await new Units.UnitsClient(GrpcHelper.GetFrameworkChannel()).GetUnitRequestUnitsAsync(new GetUnitRequestByResidenceRequest
                {
                    ResidenceId = user.ResidenceId.ToString()
                });

                return View(unitsList.AllUnits.ToList());
            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = "danger" });
            }


        }
        #endregion

        #region Delete method
        /// <summary>
        /// Deletes one unit after confirming it belongs to the session's residence. Both delete
        /// actions require a valid antiforgery token with the post.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteUnit(Guid uId, Guid bId)
        {
            try
            {
                //Session (an ended one gives the empty ids)
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                //Only a unit of the user's residence
                Unit unit = await new Units.UnitsClient(GrpcHelper.GetFrameworkChannel()).GetUnitAsync(new UnitRequestId { UnitId = uId.ToString(), BuildingId = bId.ToString() });
                // Compares the unit's ResidenceId text with the session residence, or with
                // Guid.Empty's text when there is none. A unit of another residence is refused
                // before DeleteUnitAsync runs.
                if (unit.ResidenceId != (user.ResidenceId ?? Guid.Empty).ToString())
                {
                    return RedirectToAction("MessageControl", "Home", new { Message = $"Unidad {unit.Name} no pertenece a su residencia.", type = AlertType.danger.ToString() });
                }

                UnitResponse response = await new Units.UnitsClient(GrpcHelper.GetFrameworkChannel()).DeleteUnitAsync(
                    new UnitRequestId
                    {
                        UnitId = uId.ToString(),
                        BuildingId = bId.ToString()
                    });

                // The confirmation names the unit that the delete response reports and returns to
                // the View page.
                return RedirectToAction("View", "Unit", new { Message = $"Unidad {response.ProtoUnitAndParkingResponse.Unit} fue eliminada.", type = AlertType.danger.ToString() });

            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = AlertType.danger.ToString() });
            }

        }

        /// <summary>
        /// Removes the units of building bId in residence rId with one DeleteUnitBulkAsync call,
        /// after checking rId against the session.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteAllUnit(Guid bId, Guid rId)
        {
            try
            {
                //Session (an ended one gives the empty ids)
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                //Only units of the user's residence
                if (rId != (user.ResidenceId ?? Guid.Empty))
                {
                    // rId is compared as a Guid with the session residence, and a mismatch stops
                    // here without calling the service.
                    return RedirectToAction("MessageControl", "Home", new { Message = "Las unidades no pertenecen a su residencia.", type = AlertType.danger.ToString() });
                }

                UnitResponse response = await new Units.UnitsClient(GrpcHelper.GetFrameworkChannel()).DeleteUnitBulkAsync(
                    new UnitBulkRequestId
                    {
                        BuildingId = bId.ToString(),
                        ResidenceId = rId.ToString()
                    });

                // The alert text is fixed rather than taken from the delete response.
                return RedirectToAction("UnitRequest", "Unit", new { Message = $"Todas las unidades de la pre-cotización fueron eliminadas.", type = AlertType.danger.ToString() });

            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = AlertType.danger.ToString() });
            }

        }
        #endregion

        //Miscellaneous
        public class GetUnits
        {
           /// <summary>
           /// Names of the units to create, posted by the bulk form. View POST sends them as the
           /// bulk list and repeats them in the success alert.
           /// </summary>
           public string[] Units { get; set; }
           /// <summary>
           /// Filled from the session when the form is built, then posted back. View POST scopes
           /// the bulk creation by these two ids.
           /// </summary>
           public Guid BuildingId { get; set; }
           public Guid ResidenceId { get; set; }
        }

    }
}
