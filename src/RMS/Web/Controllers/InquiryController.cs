/*
 * Serves the inquiry pages by passing each action to an Inquiry gRPC service and mapping its
 * replies to views. Every service call runs on a channel created inside the action with the shared
 * channel options and shut down before the action returns. GET Add shows either a blank form or a
 * fetched record, and POST Add validates and submits the form. Outcomes reach the next page as a
 * msg query value, which GET Add and List copy into ViewBag.
 */
using Google.Protobuf.Collections;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using RMS.Utility.Models;
using RMS.Utility.Models.Inquiry;
using RMS.WEB;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace RMS.Web.Controllers
{
    public class InquiryController : Controller
    {
        [HttpGet]
        public async Task<IActionResult> Add(String? msg = null,string? Status = null, Guid cId = default)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            ViewBag.msg = msg;
            ViewBag.Status = Status;
            // Guid.Empty, the default when no cId is in the query, gives a blank form; any other
            // id loads that record for editing.
            if (cId != Guid.Empty)
            {
                var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
                var client = new Inquiry.InquiryClient(channel);
                var reply = await client.GetInquiryAsync(new GetInquiryByIdRequest { Id = cId.ToString() });
                await channel.ShutdownAsync();

                InquiryVM inquiryVM = new InquiryVM();
                // Guid.Parse throws FormatException if the returned CId is empty or malformed.
                inquiryVM.cId = Guid.Parse(reply.CId);
                inquiryVM.name = reply.Name;
                inquiryVM.message = reply.Message;
                return View(inquiryVM);
            }
            return View();
        }



        [HttpPost]
        public async Task<IActionResult> Add(InquiryVM InquiryVM)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new Inquiry.InquiryClient(channel);

            var request = new InquiryRequest
            {
                CId = InquiryVM.cId.ToString(),
                Name = InquiryVM.name,
                Message = InquiryVM.message
            };

            // The request is built and the channel opened before validation, so the channel is
            // shut down on both the valid path and the fallthrough below.
            if (ModelState.IsValid)
            {
                var reply = await client.TrackingGrpcServiceAsync(request);
                await channel.ShutdownAsync();

                // On failure the redirect carries only msg, so Add reopens as a blank form; on
                // success List receives msg=Success.
                if (reply.Failure)
                {
                    //Error
                    return RedirectToAction("Add", new { msg = "Error" });

                }
                //Success
                return RedirectToAction("List", new { msg = "Success" });
            }
            await channel.ShutdownAsync();
            return View();
        }


        [HttpGet]
        public async Task<IActionResult> List(String? msg = null,string? Status = null)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;
            ViewBag.msg = msg;
            ViewBag.Status = Status;
            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new Inquiry.InquiryClient(channel);
            // Status from the query is passed to the service as the list filter and also shown
            // through ViewBag.
            var reply = await client.GetListFilterAsync(new GetListFilterRequest { Status = Status });
            await channel.ShutdownAsync();
            return View(reply);
        }

        /// <summary>
        /// Requests without a valid antiforgery token are rejected before this body runs.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteInquiry(Guid cId)
        {
            GrpcChannelOptions options = ApplicationConstants.channelOptions;

            var channel = GrpcChannel.ForAddress("https://localhost:7229/", options);
            var client = new Inquiry.InquiryClient(channel);
            var reply = await client.DeleteInquiryAsync(new DeleteInquiryRequest { CId = cId.ToString() });
            await channel.ShutdownAsync();

            if (reply.Failure)
            {
                return RedirectToAction("List", new { msg = "Error" });
            }
            return RedirectToAction("List", new { msg = "Success" });
        }

    }
}
