/*
 * Returns the dashboard reply as JSON, choosing the RPC by the role read from the signed-in user's
 * token: SuperAdmin gets the super-admin call, while Admin and Resident get the company-scoped
 * one.
 */
using Microsoft.AspNetCore.Mvc;
using RMS.Utility.Models;
using Grpc.Net.Client;
using RMS.Utility.CONSTANT;
using RMS.Utility.Protos;
using System.Text.Json;

namespace RMS.Web.Controllers
{
    public class DashboardController : Controller
    {
        public async Task<IActionResult> Index()
        {
            ComplaintVM ComplaintVM = JWTDecryption.GetTokenDecrypt(HttpContext);
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.Dashboard.DashboardClient(channel);
            // Role names are compared exactly and case-sensitively. Any other role, or no role,
            // gets an empty response.
            if (ComplaintVM.UserRole == "SuperAdmin")
            {
                    var respMsg = await client.GetSuperAdminAsync(new SuperAdminRequest
                {

                });
                return Json(respMsg);
            }
            else if (ComplaintVM.UserRole == "Admin" || ComplaintVM.UserRole=="Resident")
            {
                var respMsg = await client.GetManagementAdminAsync(new ManagementAdminRequest
                {
                    CompanyId = ComplaintVM.CompanyId.ToString(),
                });
                return Json(respMsg);
            }
            return new EmptyResult();
        }
    }
}
