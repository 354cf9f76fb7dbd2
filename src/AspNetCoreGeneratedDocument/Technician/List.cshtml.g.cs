/*
 * Renders the technician list page by writing fixed HTML fragments to the response, interleaved
 * with values from the TechnicianVM model and from TempData. ExecuteAsync reads Model.Technicians
 * once into listData. It then writes the page header, an optional error box, then either a table
 * with one row per element of listData.Data or a "No Technician found" paragraph, and finally the
 * pager and a script block. The injected helper properties at the bottom are assigned by the MVC
 * page activator before ExecuteAsync runs. Html supplies the column display names and formatted
 * cell values.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    #line default
    #line hidden
    #nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"ddbd1aa22894e74c4b7b76837659e6e6611c41d5c70b110dae40991b98ea7c75", @"/Views/Technician/List.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"a5a32a98c31f51010152e8291def50a3a6af7441d84a418e588bfaa93060c33a", @"/Views/_ViewImports.cshtml")]
    #nullable disable
    #nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Technician/List.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Technician_List : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RMS.Utility.Models.TechnicianVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the whole page in document order, so moving a Write or WriteLiteral call moves
        /// that markup in the output. It awaits nothing, so it runs to completion synchronously.
        /// </summary>
        public override async Task ExecuteAsync()
        {
#nullable restore
#line 1 "{Razor.razor-0}"
  
    // This one inline style string is reused in the style attribute of every row's Deactivate
    // button, so changing it here changes every row.
    var stateBtnwidth = "min-width: 100px;";
    // Model itself must be non-null or this line throws NullReferenceException. Technicians may be
    // null; the later check treats that the same as an empty list.
    var listData = Model.Technicians;

#line default
#line hidden
#nullable disable

            WriteLiteral("\n<link rel=\"stylesheet\" type=\"text/css\" href=\"");
            Write(Url.Content("~/mystyles.css"));
            WriteLiteral("\" />\n<link rel=\"stylesheet\" href=\"https://unicons.iconscout.com/release/v2.0.1/css/unicons.css?t=1\" />\n<h2 class=\"teacherview-line-spacing\">Manage Technician Profiles</h2>\n");
#nullable restore
#line 10 "{Razor.razor-0}"
 // Either key alone is enough to show the box. The value that is absent is written as nothing,
 // leaving an empty title or message element. Reading TempData here also marks the key for removal
 // once the request ends.
 if (TempData["ErrorTitle"] != null || TempData["ErrorMessage"] != null)
{

#line default
#line hidden
#nullable disable

            WriteLiteral("<div class=\"systemerrorpop\">\n  <div class=\"systemerror-box\">\n    <div class=\"align-errorimg\">\n        <img width=\"50px\" src=\"images/inwithcircle.png\">\n    </div>\n    <h1 class=\"error-title\">");
#nullable restore
#line 15 "{Razor.razor-0}"
                      // Write HTML-encodes the TempData value, so markup stored in ErrorTitle
                      // appears as text rather than being parsed.
                      Write(TempData["ErrorTitle"]);

#line default
#line hidden
#nullable disable

            WriteLiteral("</h1>\n    <h2 class=\"error-message\">");
#nullable restore
#line 16 "{Razor.razor-0}"
                        Write(TempData["ErrorMessage"]);

#line default
#line hidden
#nullable disable

            WriteLiteral("</h2>\n    <div>\n      <button>Try Again</button>\n    </div>\n  </div>\n</div>\n");
#nullable restore
#line 21 "{Razor.razor-0}"
}

#line default
#line hidden
#nullable disable

            WriteLiteral("\n");
#nullable restore
#line 23 "{Razor.razor-0}"
 // A null listData makes the left side null, and null is not equal to true, so the else branch
 // runs. A non-null listData whose Data is null would make Any() throw ArgumentNullException.
 if(listData?.Data.Any() == true)
{

#line default
#line hidden
#nullable disable

            WriteLiteral("    <table class=\"table table-responsive-sm w-100\">\n        <thead class=\"thead-dark\">\n            <tr>\n\n                <th class=\"tech-data-header\">\n                    ");
#nullable restore
#line 28 "{Razor.razor-0}"
               // Data[0] is used only to name the Score property for its display name, taken from
               // its metadata or else the property name. The Any() check above guarantees that
               // index 0 exists.
               Write(Html.DisplayNameFor(model => listData.Data[0].Score));

#line default
#line hidden
#nullable disable

            WriteLiteral("\n                    </th>\n                    <th class=\"tech-data-header\">\n                    ");
#nullable restore
#line 30 "{Razor.razor-0}"
               Write(Html.DisplayNameFor(model => listData.Data[0].Name));

#line default
#line hidden
#nullable disable

            WriteLiteral("\n                    </th>\n\n                    <th class=\"tech-data-header\">\n                    ");
#nullable restore
#line 33 "{Razor.razor-0}"
               Write(Html.DisplayNameFor(model => listData.Data[0].ContractInfo));

#line default
#line hidden
#nullable disable

            WriteLiteral("\n                    </th>\n\n                    <th class=\"tech-data-header\">\n                    ");
#nullable restore
#line 36 "{Razor.razor-0}"
               Write(Html.DisplayNameFor(model => listData.Data[0].Location));

#line default
#line hidden
#nullable disable

            WriteLiteral("\n                    </th>\n\n                    <th class=\"tech-data-header\">\n                    ");
#nullable restore
#line 39 "{Razor.razor-0}"
               Write(Html.DisplayNameFor(model => listData.Data[0].Skills));

#line default
#line hidden
#nullable disable

            WriteLiteral("\n                    </th>\n                    <th class=\"tech-data-header\">\n                        Actions\n                    </th>\n            </tr>\n        </thead>\n        <tbody>\n");
#nullable restore
#line 46 "{Razor.razor-0}"
             // Emits one table row per element of Data, in the list's own order. Each cell writes
             // its value twice, once into the btn-left div and once into the btn-right div of the
             // btn-row pair.
             foreach (var item in listData.Data)
            {

#line default
#line hidden
#nullable disable

            WriteLiteral("            <tr class=\"tech-data-item\">\n\n                <td>\n                    <div class=\"btn-row\">\n                        <div class=\"btn-left\">");
#nullable restore
#line 50 "{Razor.razor-0}"
                                          // Score goes out unformatted and HTML-encoded. In the
                                          // left div it is followed by the literal "/10", so a
                                          // score of 7 renders as "7/10", and the right div shows
                                          // just "7".
                                          Write(item.Score);

#line default
#line hidden
#nullable disable

            WriteLiteral("/10</div>\n                        <div class=\"btn-right\">");
#nullable restore
#line 51 "{Razor.razor-0}"
                                           Write(item.Score);

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\n                    </div>\n                </td>\n\n                <td>\n                    <div class=\"btn-row\">\n                        <div class=\"btn-left\"><strong>");
#nullable restore
#line 57 "{Razor.razor-0}"
                                                  // DisplayFor renders Name through the display
                                                  // template for its type and metadata. A plain string
                                                  // is therefore HTML-encoded, unlike a raw
                                                  // WriteLiteral.
                                                  Write(Html.DisplayFor(modelItem => item.Name));

#line default
#line hidden
#nullable disable

            WriteLiteral("</strong></div>\n                        <div class=\"btn-right\"> ");
#nullable restore
#line 58 "{Razor.razor-0}"
                                           Write(Html.DisplayFor(modelItem => item.Name));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\n                    </div>\n                </td>\n\n                <td>\n                    <div class=\"btn-row\">\n                        <div class=\"btn-left\">");
#nullable restore
#line 64 "{Razor.razor-0}"
                                          Write(Html.DisplayFor(modelItem => item.ContractInfo));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\n                        <div class=\"btn-right\"> ");
#nullable restore
#line 65 "{Razor.razor-0}"
                                           Write(Html.DisplayFor(modelItem => item.ContractInfo));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\n                    </div>\n                </div>\n                </td>\n\n                <td>\n                    <div class=\"btn-row\">\n                        <div class=\"btn-left\">");
#nullable restore
#line 71 "{Razor.razor-0}"
                                          Write(Html.DisplayFor(modelItem => item.Location));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\n                        <div class=\"btn-right\"> ");
#nullable restore
#line 72 "{Razor.razor-0}"
                                           Write(Html.DisplayFor(modelItem => item.Location));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\n                    </div>\n                </td>\n\n            <td>\n                    <div class=\"btn-row\">\n                        <div class=\"btn-left lang-span\">");
#nullable restore
#line 78 "{Razor.razor-0}"
                                                   // Skills goes through Write rather than DisplayFor.
                                                   // It is therefore rendered from its plain string
                                                   // form, HTML-encoded, with no display template
                                                   // applied.
                                                   Write(item.Skills);

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\n                        <div class=\"btn-right lang-span\"> ");
#nullable restore
#line 79 "{Razor.razor-0}"
                                                    Write(item.Skills);

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\n                    </div>\n            </td>\n\n                <td>\n                \n                <div class=\"btn-row me-2 mb-3\" role=\"group\" aria-label=\"Basic outlined example\">\n                    <div class=\"btn-left switchButton deleteOrEdit\">\n                        <a class=\"btn  btn-outline-primary delete-or-edit-button btn-small editbtn\" href=\"");
#nullable restore
#line 86 "{Razor.razor-0}"
                                                                                                                                                                                                                                                                                                     // The technician's edit address (Technician/Add?tId=)
                                                                                                                                                                                                                                                                                                     // becomes the Edit link's href. Write
                                                                                                                                                                                                                                                                                                     // encodes it, so quotes in the id cannot end the
                                                                                                                                                                                                                                                                                                     // attribute early.
                                                                                                                                                                                                                                                                                                     Write(Url.Action("Add", "Technician", new { tId = item.TechnicianId }));

#line default
#line hidden
#nullable disable

            WriteLiteral("\">Edit</a>\n                    </div>\n                    <div class=\"btn-right switchButton state-and-delete\">\n\n                        <form method=\"post\" class=\"d-inline\" onsubmit=\"return confirm('Deactivate this technician?')\" action=\"");
            // The Deactivate button posts to DeleteTechnician with the row's TechnicianId and the
            // page's antiforgery token.
            Write(Url.Action("DeleteTechnician", "Technician", new { tId = item.TechnicianId }));
            WriteLiteral("\">");
            Write(Html.AntiForgeryToken());
            WriteLiteral("<button type=\"submit\" class=\"btn btn-outline-primary activeBtn delete-or-edit-button  delete-and-state-btn \" style=\"");
#nullable restore
#line 90 "{Razor.razor-0}"
                                                                                                                                                                                                                         // Places the shared min-width style from
                                                                                                                                                                                                                         // stateBtnwidth inside the Deactivate button's style
                                                                                                                                                                                                                         // attribute.
                                                                                                                                                                                                                         Write(stateBtnwidth);

#line default
#line hidden
#nullable disable

            WriteLiteral("\">\n                        Deactivate\n                    \n                    </button></form>\n                    </div>\n               </td>\n                </tr>\n");
#nullable restore
#line 96 "{Razor.razor-0}"
             }

#line default
#line hidden
#nullable disable

            // Closes the table only after the loop, so the tbody holds every row written above.
            WriteLiteral("        </tbody>\n    </table>\n");
#nullable restore
#line 98 "{Razor.razor-0}"
}
else
{

#line default
#line hidden
#nullable disable

            // Reached both when listData is null and when Data holds no elements.
            WriteLiteral("    <p class=\"lead text-center\">No Technician found</p>\n");
#nullable restore
#line 101 "{Razor.razor-0}"
}

#line default
#line hidden
#nullable disable

            // The pager is written after either branch and reads nothing from listData, so it
            // appears even when the no-technician message is shown. Page 2 carries the active
            // class and id.
            WriteLiteral("<div class=\"pagination-container-flex-end\">\n\n    <div class=\"pageing-container\">\n\n      <nav aria-label=\"Page navigation example\">\n      <ul class=\"pagination\">\n          <li class=\"page-item disabled\">\n          <a class=\"page-link\">Previous</a>\n          </li>\n          <li class=\"page-item\"><a class=\"page-link\" href=\"#\">1</a></li>\n          <li class=\"page-item\"><a class=\"page-link active\"  id=\"active\" href=\"#\">2</a></li>\n          <li class=\"page-item\"><a class=\"page-link\" href=\"#\">3</a></li>\n          <li class=\"page-item\">\n          <a class=\"page-link\" href=\"#\">Next</a>\n          </li>\n      </ul>\n      </nav>\n\n\n      <!-- <p>\n      <span class=\"uil uil-arrow-left active\"></span>\n      <span class=\"uil uil-1\"></span>\n      <span class=\"uil uil-2\"></span>\n      <span class=\"uil uil-3\"></span>\n      <span class=\"uil uil-arrow-right\"></span>\n      </p> -->\n      </div>\n   </div>\n\n  <!-- end of hero -->\n\n");
            // The script block is the last output of the page and is written on every request,
            // whatever the model holds.
            WriteLiteral("<script type=\"text/javascript\">\n\n\n  // const errorPop = document.querySelector(\".systemerrorpop\");\n  // const errorBtn = document.querySelector(\".systemerrorpop button\");\n\n\n  // errorBtn.addEventListener(\"click\", function () {\n  //   errorPop.style.display = \"none\";\n  // });\n\n  // setTimeout(() => {\n  //   // errorPop.style.display = \"none\";\n  // }, 3400);\n</script>");
        }
        #pragma warning restore 1998

        /// <summary>
        /// Assigned by the page activator before rendering, like the other properties marked with
        /// RazorInject below.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;

        /// <summary>
        /// URL helper made available to the view for building links from routes.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;

        /// <summary>
        /// Helper for invoking view components from this page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;

        /// <summary>
        /// Helper for serialising values to JSON within the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;

        /// <summary>
        /// HTML helper typed to TechnicianVM. The DisplayNameFor and DisplayFor calls in
        /// ExecuteAsync depend on the activator having contextualised it for this view before
        /// ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RMS.Utility.Models.TechnicianVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
