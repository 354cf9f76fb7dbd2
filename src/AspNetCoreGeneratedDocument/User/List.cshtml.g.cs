#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line default
    #line hidden
#nullable restore
#line 1 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\_ViewImports.cshtml"
using RMS.Web;

#line default
#line hidden
#nullable disable
    #nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"4912f938864761e425e9d187034165ea225d51989ef1e1e58c515f9162b6db6e", @"/Views/User/List.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"a5a32a98c31f51010152e8291def50a3a6af7441d84a418e588bfaa93060c33a", @"/Views/_ViewImports.cshtml")]
    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/User/List.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_User_List : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 3 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\User\List.cshtml"
 if (Model != null)
{

#line default
#line hidden
#nullable disable
            WriteLiteral("    <div class=\"content\">\r\n        <div class=\"container-fluid\">\r\n\r\n            <div class=\"row\">\r\n");
#nullable restore
#line 9 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\User\List.cshtml"
                 foreach (var item in Model)
                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <div class=\"col-md-6 col-lg-4 col-xl-3\">\r\n                    <div class=\"card widget-flat\">\r\n                        <div class=\"card-body\">\r\n                            <div class=\"row\">\r\n                                <div class=\"col-md-4\">\r\n");
            WriteLiteral("                                    <img");
            BeginWriteAttribute("src", " src=\"", 666, "\"", 782, 1);
#nullable restore
#line 16 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\User\List.cshtml"
WriteAttributeValue("", 672, string.Format(AppParameter.UserImageFormat, item.BaseURL, item.Parameter, item.Value.ToString("dd.MM.yyyy"), item.UserName), 672, 110, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" alt=\"user-image\"");
            BeginWriteAttribute("class", " class=\"", 783, "\"", 791, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n                                </div>   \r\n                                <div class=\"col-md-8 border-start\">\r\n                                    <center>\r\n                                    ");
#nullable restore
#line 19 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\User\List.cshtml"
                               Write(item.UserName);

#line default
#line hidden
#nullable disable
            WriteLiteral("<br />\r\n                                    ");
#nullable restore
#line 20 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\User\List.cshtml"
                               Write(item.Email);

#line default
#line hidden
#nullable disable
            WriteLiteral("<br />\r\n                                    ");
#nullable restore
#line 21 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\User\List.cshtml"
                               Write(item.UserType);

#line default
#line hidden
#nullable disable
            WriteLiteral("<br />\r\n                                    <form");
            BeginWriteAttribute("action", " action=\"", 1040, "\"", 1090, 1);
            WriteAttributeValue("", 1049, Url.Action("DeleteUser", "User", new { id = item.Parameter }), 1049, 40, false);
            EndWriteAttribute();
            WriteLiteral(" method=\"post\" class=\"d-inline\" onsubmit=\"return confirm('Delete this user?')\">");
            Write(Html.AntiForgeryToken());
            WriteLiteral("<button type=\"submit\" class=\"btn btn-sm btn-outline-danger\">Delete</button></form>\r\n                                    </center>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>                          \r\n                </div> \r\n");
#nullable restore
#line 28 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\User\List.cshtml"
                }

#line default
#line hidden
#nullable disable
            WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n");
#nullable restore
#line 32 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\User\List.cshtml"
}

#line default
#line hidden
#nullable disable
        }
        #pragma warning restore 1998
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
