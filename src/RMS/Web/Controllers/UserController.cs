/*
 * Manages a residence's user accounts. Add shows and posts the account form, List shows the users
 * of the session's building and residence, and DeleteUser removes one user by id. Actions read the
 * JWT session where they need ids, call the Users or Residences gRPC service through a new client
 * on the framework channel, and send any exception to Home/MessageControl. Add POST and DeleteUser
 * both redirect to List with the first message of the service response.
 */
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.WebUtilities;
using RMS.Utility.Common;
using RMS.Utility.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace RMS.Web.Controllers
{
    using ResidenceRequest = RMS.Utility.Common.ResidenceRequest;
    using ResidencesList = RMS.Utility.Common.ResidencesList;
    public class UserController : Controller
    {
        #region Add
        [HttpGet]
        public async Task<IActionResult> Add(string msg, string Status, Guid uId)
        {
            try
            {

                //Session
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                //Dropdowns
                var residencesClient = new Residences.ResidencesClient(GrpcHelper.GetFrameworkChannel());
                ResidencesList dropDowns = await residencesClient.GetResidenceParkingDataAsync(new ResidenceRequest
                {

                    Id = (user.ResidenceId ?? Guid.Empty).ToString(),
                });

                // Unit names from the residence's parking data become select options, with "Unit"
                // passed as both arguments of ToSelectOptionList.
                ViewBag.Unit = dropDowns.GetProtoResidencesParkingsResponse.Select(x => x.Unit).ToList().ToSelectOptionList("Unit","Unit");

                //Roles
                IEnumerable<AccountRoleModel> roles = AccountRoleModel.SuperAdministrador
                    .ToEnumerable<AccountRoleModel>().Where(role => role != AccountRoleModel.Arnull && role != AccountRoleModel.Usuario);
                // The role choices are whatever ToEnumerable yields for SuperAdministrador, minus
                // Arnull and Usuario. The form model below defaults Role to the name "Usuario",
                // carries the session residence id, and receives the same role names again.
                ViewBag.Role = roles.Select(role => role.ToString());

                //Model
                return View(new UserVM { ResidenceId = user.ResidenceId, Role = nameof(AccountRoleModel.Usuario) }.WithChoices(roles.Select(role => role.ToString())));


            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = "danger" });
            }


        }

        /// <summary>
        /// Converts the posted model with ToUserRequestProto and sends it to CreateUserAsync.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> Add(UserVM userVM)
        {
            try
            {
                //Session
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                //Get the Request
                UserRequest userRequest = userVM.ToUserRequestProto();

                //Add or update
                UserResponse response = await new Users.UsersClient(GrpcHelper.GetFrameworkChannel()).CreateUserAsync(
                        userRequest);

                // Response[0] throws when the service returns no messages, and the catch turns
                // that into the error redirect. A null controller name keeps the redirect inside
                // this controller.
                return RedirectToAction(nameof(List), null, new { Message = response.Response[0] });
            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = AlertType.danger.ToString() });
            }

        }
        #endregion

        #region List
        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status)
        {
            try
            {
                //Session
                UserLogin user = JWTDecryption.GetTokenDecrypt(HttpContext);

                // As in the unit list, a role string equal to "Arnull" sends the user to the
                // dashboard before users are loaded.
                if (user.Role == $"{AccountRoleModel.Arnull}") return RedirectToAction("Index", "Dashboard");

                //Roles
                IEnumerable<AccountRoleModel> roles = AccountRoleModel.Administrador
                    .ToEnumerable<AccountRoleModel>().Where(role => role != AccountRoleModel.Arnull);
                // The roles offered to the view are ToEnumerable on Administrador with Arnull
                // removed.
                ViewBag.Role = roles.Select(role => role.ToString());

                //Get the users
                UsersList users = await new Users.UsersClient(GrpcHelper.GetFrameworkChannel()).GetUsersResidenceIdAsync(
                    new UsersListResidenceIdRequest {
                        BuildingId = user.BuildingId.ToString(),
                        ResidenceId = user.ResidenceId.ToString()
                    });

                // The service list is mapped by ToFrameWorkUserVMList before rendering.
                return View(users.ToFrameWorkUserVMList());
            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = AlertType.danger.ToString() });
            }

        }
        #endregion

        #region User Delete
        /// <summary>
        /// Deletes the user with the posted id through DeleteUserAsync after antiforgery
        /// validation.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteUser(Guid id)
        {

            try
            {
                UserResponse response = await new Users.UsersClient(GrpcHelper.GetFrameworkChannel()).DeleteUserAsync(
                    new UserRequestId
                    {
                        Id = id.ToString()
                    });

                // The first response message becomes a success alert on List; an empty message
                // list throws into the catch instead.
                return RedirectToAction(nameof(List), null, new { Message = $"{response.Response[0]}", type = AlertType.success.ToString() });

            }
            catch (Exception ex)
            {
                return RedirectToAction("MessageControl", "Home", new { Message = ex.Message, type = AlertType.danger.ToString() });
            }

        }
        #endregion
    }
}
