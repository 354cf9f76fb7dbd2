#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Abstractions;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
    #nullable restore
    #line 1 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 2 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 3 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Web.Models;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 4 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Web.Global;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 5 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Web;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 9 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using System.Text.Json;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 10 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 11 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Search;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 12 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Lookup;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 13 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Account;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 14 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.System;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 15 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Report;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 16 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Dashboard;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 17 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Dashboard.Chart;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 18 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Address;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 19 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Applicant;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 20 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Inquiry;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 21 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Lodging;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 22 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Facility;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 23 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Maintenance;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 24 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.LiquidFilter;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 25 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Event;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 26 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.FacilityBooking;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 27 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.StudentValuation;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 28 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.QRScan;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 29 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Profile;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 30 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Application;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 31 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Nationality;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 32 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Announcement;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 33 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Billing;
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 34 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.ChooseRoom;
    #line default
    #line hidden
    #nullable disable
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"0699023dfa49a5327a6259477cf54ee7fa416d96b732ed289758e0d5ff172866", @"/Views/Inquiry/Add.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"a5a32a98c31f51010152e8291def50a3a6af7441d84a418e588bfaa93060c33a", @"/Views/_ViewImports.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Inquiry/Add.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Inquiry_Add : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RMS.Utility.Models.Inquiry.InquiryVM>
    #nullable disable
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral(@"

<div class=""row g-1 pt-1"">
    <div class=""col-12"">
        <h1 class=""pt-3  fw-bold"">Inquiry Form</h1>
    </div> <!-- row -->
</div>
");
            WriteLiteral("\r\n\r\n<div class=\"row g-2 pt-3\">\r\n    <!-- col-60s-->\r\n    <div class=\"col-12 col-lg-6\">\r\n        <div>\r\n            <h5 class=\"fw-bold\">Standard Inquiry</h5>\r\n            <hr class=\"bg-lime-100\" />\r\n            <p class=\"text-gray-800\">\r\n                Please note that the information provided is true and complete.\r\n                An application with incomplete information will be disapproved.\r\n                Thank you\r\n            </p>\r\n        </div>\r\n        <div class=\"table-responsive fw-4\">\r\n            <table class=\"table rmsCustomTable-Form\">\r\n                <tbody>\r\n                    <tr>\r\n                        <th>Living Staus:</th>\r\n                        <td class=\"fw-bold\">☐Living together</td>\r\n                        <td class=\"fw-bold\">☐Living seperately</td>\r\n                        <td class=\"fw-bold\">☐Single</td>\r\n                        <td class=\"fw-bold\">☐Married</td>\r\n                        <td class=\"fw-bold\"></td>\r\n                    </tr>\r\n                    <tr>\r\n                  ");
            WriteLiteral(@"      <th>Education Level:</th>
                        <td class=""fw-bold"">☐Callege</td>
                        <td class=""fw-bold"">☐Prof.Degree</td>
                        <td class=""fw-bold""></td>
                        <td class=""fw-bold""></td>
                        <td class=""fw-bold""></td>
                    </tr>
                    <tr>
                        <th>Employment Status:</th>
                        <td class=""fw-bold"">☐Employed</td>
                        <td class=""fw-bold"">☐Full-time</td>
                        <td class=""fw-bold"">☐Part-time</td>
                        <td class=""fw-bold"">☐Unemployed</td>
                        <td class=""fw-bold"">☐Disabled</td>
                    </tr>
                    <tr>
                        <th>Source of Income:</th>
                        <td class=""fw-bold"">☐Own Resources</td>
                        <td class=""fw-bold"">☐Dependent on family for support</td>
                        <td class=""fw-bold""></td>
      ");
            WriteLiteral(@"                  <td class=""fw-bold""></td>
                        <td class=""fw-bold""></td>
                    </tr>
                    <tr>
                        <th>Monthly Income:</th>
                        <td class=""fw-bold"">☐300k-795k</td>
                        <td class=""fw-bold"">☐800k-1.5M</td>
                        <td class=""fw-bold"">☐1.5-2.3M</td>
                        <td class=""fw-bold"">☐2.3-3M</td>
                        <td class=""fw-bold"">☐3.1-3.8M</td>
                    </tr>
                    <tr>
                        <th>No. of Working Family Member:</th>
                        <td class=""fw-bold"">☐1-2</td>
                        <td class=""fw-bold"">☐3-4</td>
                        <td class=""fw-bold"">☐5-6</td>
                        <td class=""fw-bold"">☐7 above</td>
                        <td class=""fw-bold""></td>
                    </tr>
                    <tr>
               ");
            WriteLiteral(@"         <th>Training Program Sponsor:</th>
                        <td class=""fw-bold"">☐TESDA</td>
                        <td class=""fw-bold"">☐LGU</td>
                        <td class=""fw-bold"">☐Goverbment</td>
                        <td class=""fw-bold""></td>
                        <td class=""fw-bold""></td>
                    </tr>
                    <tr>
                        <th>COR’s:</th>
                        <td class=""fw-bold"">☐No COR’s</td>
                        <td class=""fw-bold"">☐With COR</td>
                        <td class=""fw-bold""></td>
                        <td class=""fw-bold""></td>
                        <td class=""fw-bold""></td>
                    </tr>
                </tbody>
            </table>
        </div>
    </div>
    <!-- col-6 end-->
");
            WriteLiteral(@"
    <!-- col-6s-->
    <div class=""col-12 col-lg-6"">
        <iframe src=""https://docs.google.com/forms/d/e/YOUR_FORM_ID/viewform?embedded=true"" , width=""100%"" , height=""100%"" , frameborder=""0"" , marginheight=""0"" , marginwidth=""0"">Loading...</iframe>
    </div>
    <!-- col-6 end-->
</div> <!-- row -->

<script type=""text/babel"">

    $(document).ready(function () {
       
    });
</script>
");
        }
        #pragma warning restore 1998
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RMS.Utility.Models.Inquiry.InquiryVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
