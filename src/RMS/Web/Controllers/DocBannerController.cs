/*
 * Manages a company's document banners through gRPC with an add/edit form pair, a list, a download
 * endpoint and delete. Every action reads the signed-in user's claims from the token, and the
 * company id scopes the lookups and saves. On save, uploads are renamed with one random 15-letter
 * prefix per request and sent base64-encoded, with a relative path under DocBannerImages/. The
 * edit form shows the stored reference one directory up. Download and delete first confirm that
 * the banner is in the company's own list.
 */
using Google.Protobuf.WellKnownTypes;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using RMS.Utility.CONSTANT;
using RMS.Utility.Models;
using RMS.Utility.Protos;
using Microsoft.Net.Http.Headers;

namespace RMS.Web.Controllers
{
    public class DocBannerController : Controller
    {
        #region DocBanner
        /// <summary>
        /// An empty dbId opens a blank form built from the token VM. No gRPC call is made, though a
        /// channel is still opened.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Add(string msg, string Status, Guid dbId)
        {
            #region View Bag
            ViewBag.Msg = msg;
            ViewBag.Status = Status;
            ViewBag.ListStatus = new[] {
                new SelectListItem { Text = "All", Value = "-1" },
                new SelectListItem { Text = "InActive", Value = "0" },
                new SelectListItem { Text = "Active", Value = "1" },
            };
            #endregion

            DocBannerVM DocBannerVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            if (dbId == Guid.Empty)
            {
                ViewBag.Title = "Add Document Banner";
                return View(DocBannerVM);
            }

            var client = new RMS.Utility.Protos.DocBanner.DocBannerClient(channel);
            var response = await client.GetDocBannerByIdAsync(new DocBannerRequest
            {
                CompanyId = DocBannerVM.CompanyId.ToString(),
                DocBannerId = dbId.ToString()
            });

            // Only an empty message or the exact text "All data populated!!" lets the edit form
            // open. Any other message redirects to List with that message.
            if (!string.IsNullOrEmpty(response.Msg) && response.Msg != "All data populated!!")
            {
                ViewBag.MsgType = response.Status;
                return RedirectToAction(nameof(List), new { Status = response.Status, Msg = response.Msg });
            }

            ViewBag.Title = "Update Document Banner";
            ViewBag.DocBannerId = response.DocBannerId;
            ViewBag.IsUpdate = response.IsUpdate;
            ViewBag.CompanyId = response.CompanyId;

            // A fresh VM replaces the token one. DocumentName gets the stored reference with "../"
            // in front, so "DocBannerImages/x_a.png" becomes "../DocBannerImages/x_a.png".
            DocBannerVM = new DocBannerVM();
            DocBannerVM.DocumentName = "../" + response.DocumentReference;
            DocBannerVM.Status = response.Status;

            return View(DocBannerVM);
        }
        /// <summary>
        /// Saves a new banner or updates an existing one, depending on whether DocBannerId is
        /// empty.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> Add(DocBannerVM docBannerVM)
        {
            DocBannerVM tokenVM = JWTDecryption.GetTokenDecrypt(HttpContext);
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.DocBanner.DocBannerClient(channel);

            #region To Do Activity
            if (docBannerVM.DocBannerId == Guid.Empty)
            {
                docBannerVM.IsUpdate = false;
                docBannerVM.IsView = false;
            }
            else
            {
                docBannerVM.IsUpdate = true;
                docBannerVM.IsView = false;
            }
            // One prefix is drawn per request, 15 picks from 26 lowercase letters, and every
            // uploaded file shares it. Two files with the same name in one post therefore get the
            // same stored name.
            string charSet = "abcdefghijklmnopqrstuvwxyz";
            var random = new Random();
            var fileName = new string(Enumerable.Repeat(charSet, 15)
               .Select(s => s[random.Next(s.Length)]).ToArray());

            docBannerVM.Files = Request.Form.Files;
            #endregion
            #region Model To GRPC Mapping
            var request = new DocBannerRequest();
            request.DocBannerId = docBannerVM.DocBannerId.ToString();
            request.Msg = docBannerVM.Msg == null ? "" : docBannerVM.Msg;
            // Nulls become empty strings because protobuf string setters refuse null.
            request.Status = docBannerVM.Status == null ? "" : docBannerVM.Status;
            request.CreatedBy = docBannerVM.CreatedBy.ToString();
            request.CreatedAt = docBannerVM.CreatedAt.ToUniversalTime().ToTimestamp();
            request.UpdatedBy = docBannerVM.UpdatedBy == null ? "" : docBannerVM.UpdatedBy;
            request.UpdatedAt = docBannerVM.UpdatedAt.ToString() == null ? docBannerVM.UpdatedAt.ToUniversalTime().ToTimestamp() : docBannerVM.UpdatedAt.ToUniversalTime().ToTimestamp();
            request.IsDeleted = docBannerVM.IsDeleted;
            request.IsUpdate = docBannerVM.IsUpdate;
            // The company comes from the token, not from the form.
            request.CompanyId = tokenVM.CompanyId.ToString();

            if (docBannerVM.Files.Count() > 0)
            {
                foreach (var File in docBannerVM.Files)
                {
                    DocBannerDocsModel docBannerDocs = new DocBannerDocsModel();
                    // With the prefix "qazwsxedcrfvtgb" and an upload "flyer.pdf", the name is
                    // "qazwsxedcrfvtgb_flyer.pdf" and the reference is
                    // "DocBannerImages/qazwsxedcrfvtgb_flyer.pdf".
                    docBannerDocs.DocumentName = fileName + "_" + File.FileName;
                    
                    using (var ms = new MemoryStream())
                    {
                        File.CopyTo(ms);
                        var fileBytes = ms.ToArray();
                        docBannerVM.DocumentByte = Convert.ToBase64String(fileBytes);
                    }
                    docBannerDocs.DocumentReference = "DocBannerImages/" + fileName + "_" + File.FileName;
                    // Base64Document carries the plain base64 content, with no data-URI header.
                    docBannerDocs.Base64Document = docBannerVM.DocumentByte;
                    request.Files.Add(docBannerDocs);
                }
            }

            var response = await client.DocBannerAddUpdateGrpcAsync(request);

            docBannerVM.Msg = response.Msg;
            docBannerVM.Status = response.Status;
            // Only this exact text counts as success. Anything else re-renders the form with the
            // message as a model error.
            if (docBannerVM.Msg!= "DocBanner Add/Update Successfully!!")
            {
                ModelState.AddModelError(string.Empty, docBannerVM.Msg);
                #region View Bag
                ViewBag.Msg = docBannerVM.Msg;
                ViewBag.Status = docBannerVM.Status;
                ViewBag.ListStatus = new[] {
                new SelectListItem { Text = "All", Value = "-1" },
                new SelectListItem { Text = "InActive", Value = "0" },
                new SelectListItem { Text = "Active", Value = "1" }};
                #endregion
                
                var docBannerId = docBannerVM.DocBannerId;
                // The status the user submitted is restored over the reply's status before the
                // form is shown again.
                docBannerVM.Status = request.Status;

                if (docBannerId == Guid.Empty)
                {
                    ViewBag.Title = "Add Document Banner";
                    return View(docBannerVM);
                }

                ViewBag.Title = "Update Document Banner";
                ViewBag.DocBannerId = response.DocBannerId;
                ViewBag.IsUpdate = response.IsUpdate;
                ViewBag.CompanyId = response.CompanyId;
                
                return View(docBannerVM);
            }

            #endregion
            return RedirectToAction(nameof(List), new { Status = response.Status, Msg = response.Msg});
        }
        /// <summary>
        /// Lists every banner of the token's company. An empty result still renders the view, with
        /// ViewBag.Failed set.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status)
        {
            #region bag and viewbag
            DocBannerVM docBannerVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            // Messages and the status list reach ViewBag only when binding succeeded and the token
            // has a company.
            if (ModelState.IsValid && docBannerVM.CompanyId != Guid.Empty)
            {
                ViewBag.Msg = msg;
                ViewBag.Status = Status;
                ViewBag.ListStatus = new[] {
                new SelectListItem { Text = "All", Value = "-1" },
                new SelectListItem { Text = "InActive", Value = "0" },
                new SelectListItem { Text = "Active", Value = "1" },
            };
            }
            #endregion
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            #region single normal List solution
            var client = new RMS.Utility.Protos.DocBanner.DocBannerClient(channel);

            var banners = await client.DocBannerListGrpcAsync(new DocBannerListRequest
            {
                CompanyId = docBannerVM.CompanyId.ToString()
            });
            if (banners.Data == null || banners.Data.Count == 0)
            {
                ViewBag.Failed = "No Record Found";
            }
            #endregion
            return View(banners.Data);
        }

        #region Document
        /// <summary>
        /// Streams a banner document only if a banner of the caller's company has that DocumentId.
        /// Otherwise, or when the document service returns a message, an empty file named "Document
        /// Not Found" is sent.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> GetDocumentById(Guid id)
        {
            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);

            var client = new RMS.Utility.Protos.DocBanner.DocBannerClient(channel);

            DocBannerDocsModel document = await client.GetDocumentByIdGrpcAsync(new DocumentRequest
            {
                Id = id.ToString()
            });
            var banners = await client.DocBannerListGrpcAsync(new DocBannerListRequest { CompanyId = JWTDecryption.GetTokenDecrypt(HttpContext).CompanyId.ToString() });

            if (string.IsNullOrEmpty(document.Msg) && banners.Data.Any(banner => banner.DocumentId == id.ToString()))
            {
                if (document.Base64Document == null)
                {
                    return new FileStreamResult(new MemoryStream(), new MediaTypeHeaderValue("application/octet-stream"))
                    {
                        FileDownloadName = "Document Not Found"
                    };
                }

                // The second comma-separated part is decoded, so Base64Document must be a data URI
                // with its payload after the first comma. A value without a comma throws
                // IndexOutOfRangeException.
                string dataUri = document.Base64Document;
                string[] dataUriParts = dataUri.Split(',');
                byte[] bytes = Convert.FromBase64String(dataUriParts[1]);
                FileStreamResult fileStreamResult = new FileStreamResult(new MemoryStream(bytes), new MediaTypeHeaderValue("application/octet-stream"));
                fileStreamResult.FileDownloadName = document.DocumentName;

                return fileStreamResult;
            }
            else
            {
                return new FileStreamResult(new MemoryStream(), new MediaTypeHeaderValue("application/octet-stream"))
                {
                    FileDownloadName = "Document Not Found"
                };
            }
        }
        #endregion

        /// <summary>
        /// Confirms that the banner belongs to the company before asking the service to delete it.
        /// The service's message is then shown on List.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteDocBanner(Guid dbId)
        {
            DocBannerVM DocBannerVM = JWTDecryption.GetTokenDecrypt(HttpContext);

            using var channel = GrpcChannel.ForAddress(APIConstant.baseUrl);
            var client = new RMS.Utility.Protos.DocBanner.DocBannerClient(channel);
            var banners = await client.DocBannerListGrpcAsync(new DocBannerListRequest { CompanyId = DocBannerVM.CompanyId.ToString() });
            // The id is compared as Guid's default lowercase hyphenated string, so the match
            // depends on the list returning DocBannerId in that same format.
            if (!banners.Data.Any(banner => banner.DocBannerId == dbId.ToString()))
            {
                return RedirectToAction(nameof(DocBannerController.List), "DocBanner", new { msg = "The document banner does not exist.", Status = "danger" });
            }
            var response = await client.DeleteDocBannerAsync(new DocBannerRequest
            {
                DocBannerId = dbId.ToString(),
                UpdatedBy = DocBannerVM.UpdatedBy,
                UpdatedAt = DateTime.Now.ToUniversalTime().ToTimestamp()
            });

            return RedirectToAction(nameof(DocBannerController.List), "DocBanner", new { msg = response.Msg, Status = response.Status });

        }
        #endregion
    }
}
