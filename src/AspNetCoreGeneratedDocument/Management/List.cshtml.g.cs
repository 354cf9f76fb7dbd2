/*
 * Renders the material management request page from a dynamic model, but only when that model is a
 * ManagementsList. It writes a breadcrumb with a link back to the board list and a label for the
 * current page, then the requests. Each request is rendered through the "DataRow" partial view; an
 * empty list shows a no-data message instead. Every visible label comes from
 * LanguageManager.GetString, so the text depends on the current language lookup.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #nullable restore
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "/Views/_ViewImports.cshtml"
using RMS.Web;

#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "/Views/Management/List.cshtml"
using RMS;

#line default
#line hidden
#nullable disable
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using System.Threading.Tasks;
    // Ties this page class to its view source files by SHA256 checksum and identifier, which the
    // Razor hosting layer reads at run time.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"37ba3ddb930fa6654ada68bbdd7d7ff0ca7fc68d52c4858e7d8481e0345ee9d8", @"/Views/Management/List.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"a5a32a98c31f51010152e8291def50a3a6af7441d84a418e588bfaa93060c33a", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Management/List.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Management_List : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the HTML into the page output in source order, and the 1998 warning suppression
        /// around it lets the method contain no await. That case arises when the model is not a
        /// list or the list is empty.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 3 "/Views/Management/List.cshtml"
 // Any other model type, including null, skips the whole body, so the response gets no breadcrumb
 // and no message.
 if (Model is ManagementsList ManagementList)
{
#line default
#line hidden
#nullable disable
            WriteLiteral("<br />\n    <p>\n        ");
#nullable restore
#line 5 "/Views/Management/List.cshtml"
   // Emits an anchor to the BoardList action of the Management controller, with text from the
   // language lookup.
   Write(Html.ActionLink(LanguageManager.GetString("LanguageIndex.BoardManagement"), "BoardList", "Management"));

#line default
#line hidden
#nullable disable
            // The current page's breadcrumb entry is a non-navigating anchor (href "#"), prefixed
            // with "/ " to separate it from the link above.
            WriteLiteral("\n        <a style=\"color:#DA251C; font-weight:bold\" href=\"#\">/ ");
#nullable restore
#line 6 "/Views/Management/List.cshtml"
                                                               Write(LanguageManager.GetString("LanguageIndex.MaterialManagement"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n    </p>\n");
#nullable restore
#line 8 "/Views/Management/List.cshtml"
    if (ManagementList.ManagementRequestList.Count > 0)
    {
        foreach (var r in ManagementList.ManagementRequestList)
        {

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "/Views/Management/List.cshtml"
      // Each partial is awaited before the next one starts, so the rows appear in the same order
      // as ManagementRequestList.
      Write(await Html.PartialAsync("DataRow", r));

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "/Views/Management/List.cshtml"
                                                 
        }
    }
    else
    {

#line default
#line hidden
#nullable disable
        // Reached only when the list has zero entries.
        WriteLiteral("        <div class=\"spacing\">");
#nullable restore
#line 15 "/Views/Management/List.cshtml"
                        Write(LanguageManager.GetString("LanguageIndex.NoDataAvailable"));

#line default
#line hidden
#nullable disable
        WriteLiteral("</div>\n");
#nullable restore
#line 16 "/Views/Management/List.cshtml"
    }
#nullable restore
#line 18 "/Views/Management/List.cshtml"
}

#line default
#line hidden
#nullable disable
        }
        #pragma warning restore 1998
        /// <summary>
        /// The Razor activator sets these properties before ExecuteAsync runs, and Html serves both
        /// the ActionLink and PartialAsync calls above.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
