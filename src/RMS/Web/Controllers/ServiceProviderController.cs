/*
 * Backs the service provider pages by mapping SerProviderVM forms to a ServiceProvider gRPC
 * service and back. Working hours travel as text: POST Add formats them with DateTime.ToString and
 * GET Add reads them with DateTime.Parse, both using the current culture. Create, edit and delete
 * all go through CreateorEditProvider. Every call runs on a channel opened inside the action with
 * the shared options and shut down before it returns.
 */
using Grpc.Net.Client;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using RMS.Utility.Models;
using RMS.Utility.Models.Inquiry;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace RMS.Web.Controllers
{
    using ServiceProvider = RMS.Utility.Models.Inquiry.ServiceProvider;
    public class ServiceProviderController : Controller
    {
        [HttpGet]
        public async Task<IActionResult> Add(String? msg = null,string? Status = null, Guid sId = default)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            ViewBag.msg = msg;
            ViewBag.Status = Status;
            // Guid.Empty, the default with no sId, gives a blank form; any other id fetches that
            // record for editing.
            if (sId != Guid.Empty)
            {
                var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
                var client = new ServiceProvider.ServiceProviderClient(channel);
                // The lookup passes the id in the SearchItem field of a list filter request to
                // GetDocumentByIdAsync.
                var reply = await client.GetDocumentByIdAsync(new GetListFilterRequest { SearchItem = sId.ToString() });
                await channel.ShutdownAsync();

                SerProviderVM serProviderVM = new SerProviderVM();
                serProviderVM.sId = Guid.Parse(reply.SId);
                serProviderVM.name = reply.Name;
                // DateTime.Parse throws FormatException on an empty or unrecognised string, so
                // both times must be stored in a form the current culture can read.
                serProviderVM.startWorkingat = DateTime.Parse(reply.StartWorkingat);
                serProviderVM.endWorkingat = DateTime.Parse(reply.EndWorkingat);
                serProviderVM.serviceType = reply.ServiceType;
                serProviderVM.address = reply.Address;
                serProviderVM.status = reply.Status;
                serProviderVM.password = reply.Password;
                // Int64 holds mobile numbers beyond the Int32 range, such as 9876543210, and
                // Int64.Parse throws on an empty or non-numeric value.
                serProviderVM.mobNo = Int64.Parse(reply.MobNo);

                return View(serProviderVM);
            }
            return View();
        }



        [HttpPost]
        public async Task<IActionResult> Add(SerProviderVM serProviderVM)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            

            // The request is built before validation. The default DateTime.ToString drops
            // fractions of a second on the round trip through GET Add, and the mobile number is
            // sent as digits only, so a leading zero typed in the form does not survive binding to
            // a long.
            var request = new SerProviderRequest
            {
                SId = serProviderVM.sId.ToString(),
                Name = serProviderVM.name,
                StartWorkingat = serProviderVM.startWorkingat.ToString(),
                EndWorkingat = serProviderVM.endWorkingat.ToString(),
                ServiceType = serProviderVM.serviceType,
                Address = serProviderVM.address,
                Status = serProviderVM.status,
                Password = serProviderVM.password,
                MobNo = serProviderVM.mobNo.ToString()
            };

            if (ModelState.IsValid)
            {
                var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
                var client = new ServiceProvider.ServiceProviderClient(channel);
                var reply = await client.CreateorEditProviderAsync(request);
                await channel.ShutdownAsync();

                // Failure reopens a blank Add with msg=Error; success goes to List with
                // msg=Success.
                if (reply.Failure)
                {
                    //Error
                    return RedirectToAction("Add", new { msg = "Error" });

                }
                //Success
                return RedirectToAction("List", new { msg = "Success" });
            }
            return View();
        }


        [HttpGet]
        public async Task<IActionResult> List(String? msg = null,string? Status = null)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new ServiceProvider.ServiceProviderClient(channel);
            // Status is sent as the SearchItem filter; msg and Status are not copied to ViewBag
            // here.
            var reply = await client.GetListFilterAsync(new GetListFilterRequest { SearchItem=Status });
            await channel.ShutdownAsync();
            return View(reply);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteServiceProvider(Guid sId)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;

            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new ServiceProvider.ServiceProviderClient(channel);
            // Only SId is set; every other field keeps its protobuf default, the empty string.
            var reply = await client.CreateorEditProviderAsync(new SerProviderRequest { SId = sId.ToString() });
            await channel.ShutdownAsync();

            if (reply.Failure)
            {
                return RedirectToAction("List", new { msg = "Error" });
            }
            return RedirectToAction("List", new { msg = "Success" });
        }

    }
}
