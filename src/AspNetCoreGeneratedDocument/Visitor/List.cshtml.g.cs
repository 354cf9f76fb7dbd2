#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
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
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"01028112fc888c12b1a71259b5f0a59142c70f485385e3b2ea45cbba4dbd44a8", @"/Views/Visitor/List.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"a5a32a98c31f51010152e8291def50a3a6af7441d84a418e588bfaa93060c33a", @"/Views/_ViewImports.cshtml")]
    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Visitor/List.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Visitor_List : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RMS.Utility.Models.VisitorVM>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            DefineSection("CustomCSSJS", async() => {
                WriteLiteral(@"
    <script src=""https://maps.googleapis.com/maps/api/js?key=YOUR_GOOGLE_MAPS_API_KEY&libraries=marker,places&callback=initMap&solution_channel=GMP_visualizations_mapsearch_v1"" async defer></script>
    <!--Ref - https://developers.google.com/maps/documentation/javascript/overview#Loading_the_Maps_API-->
");
            }
            );
            WriteLiteral("<style>\r\n    #map {\r\n        /*height: 768px;*/\r\n        border-style: solid;\r\n        border-color: #1996f3;\r\n    }\r\n</style>");
#nullable restore
#line 11 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
  
    ViewData["Title"] = "Site Manager | Mall Navigation";

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 13 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
 if (Model != null)
{

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <div class=""container-fluid"">
        <div class=""row"">
            <div class=""col-md-3"">
                <div class=""cad-body"" id=""carousel"">
                    <div class=""carousel-inner text-center"">
                        <img src=""https://media.example/upload/PNG/brand-logo.png"" class=""img-fluid mb-2"" alt=""..."">
                    </div>         
                </div>
                <div class=""cad-body"" id=""map"">
          
                </div>
            </div>
            <div class=""col-md-9"">
                <div class=""card widget-flat visit-planner-whole"">
                    <div class=""card-body"">
                        <div class=""row"">
                            <div class=""col-md-12 border-start col-md-12"">
                                <ul class=""nav nav-pills navtab-bg nav-justified"">
                                    <li class=""nav-item"">
                                        <a href=""#visitPlannerTab"" data-bs-toggle=""tab"" aria-expanded=""false"" class=""nav-link active"">
  ");
            WriteLiteral(@"                                          Visit Planner <span class=""badge bg-danger rounded-circle noti-icon-badge"">17</span>
                                        </a>
                                    </li>

                                    <li class=""nav-item"">
                                        <a href=""#vistedMallTab"" data-bs-toggle=""tab"" aria-expanded=""true"" class=""nav-link"">
                                            Visted Mall
                                        </a>
                                    </li>

                                    <li class=""nav-item"">
                                        <a href=""#feedbackTab"" data-bs-toggle=""tab"" aria-expanded=""false"" class=""nav-link"">
                                            Feedback Issues
                                        </a>
                                    </li>

                                    <li class=""nav-item"">
                                        <a href=""#supportTab"" data-bs-toggle=""tab"" aria-expanded=""false"" class=""nav-link"">
                  ");
            WriteLiteral(@"                          Support / Contact
                                        </a>
                                    </li>

                                    <li class=""nav-item"">
                                        <a href=""#faqTab"" data-bs-toggle=""tab"" aria-expanded=""false"" class=""nav-link"">
                                            FAQ
                                        </a>
                                    </li>

                                    <li class=""nav-item"">
                                        <a href=""#discountsTab"" data-bs-toggle=""tab"" aria-expanded=""false"" class=""nav-link"">
                                            Discounts
                                        </a>
                                    </li>
                                </ul>

                                <div class=""tab-content"">
                                    <div class=""tab-pane show active"" id=""visitPla");
            WriteLiteral(@"nnerTab"">
                                        <div class=""row"">
                                            <div class=""td-gallery sortable"">
");
#nullable restore
#line 85 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                   
                                                    var displayModule = "1,2,3,4,5";
                                                    var BA_UL = Model.UserLocations.OrderBy(o => o.ResidenceID).ToList();
                                                    foreach (var item in BA_UL)
                                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                        <div class=\"mt-2 mb-2\">\r\n                                                            <div class=\"card\">\r\n                                                                <div class=\"card-body\">\r\n");
#nullable restore
#line 92 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                     if (Model.UserID > 0)
                                                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                                        <!-- Unlike -->\r\n");
            WriteLiteral("                                                                        <a");
            BeginWriteAttribute("href", " href=\"", 4732, "\"", 4742, 0);
            EndWriteAttribute();
            WriteLiteral(" data-bs-toggle=\"modal\"");
            BeginWriteAttribute("data-bs-target", " data-bs-target=\"", 4760, "\"", 4786, 2);
#nullable restore
#line 95 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 4780, item.ResidenceID, 4780, 14, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 4783, "Map", 4783, 3, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                                                                            <center>\r\n                                                                                <img");
            BeginWriteAttribute("src", " src=\"", 4924, "\"", 5006, 1);
#nullable restore
#line 97 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 4930, string.Format(AppParameter.ResidenceImageFormat, item.BaseURL, item.Residence.Parameter, item.Residence.Value.ToString("dd.MM.yyyy"), item.ResidenceName), 4930, 76, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" alt=\"residence-image\"");
            BeginWriteAttribute("class", " class=\"", 5007, "\"", 5015, 0);
            EndWriteAttribute();
            WriteLiteral(@" />
                                                                            </center>
                                                                        </a>
                                                                        <center>
                                                                            <h6>");
#nullable restore
#line 100 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                           Write(item.ResidenceName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h6>\r\n                                                                        </center>\r\n");
            WriteLiteral("                                                                        <a");
            BeginWriteAttribute("href", " href=\"", 5324, "\"", 5334, 0);
            EndWriteAttribute();
            WriteLiteral(" data-bs-toggle=\"modal\"");
            BeginWriteAttribute("data-bs-target", " data-bs-target=\"", 5352, "\"", 5379, 2);
#nullable restore
#line 102 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 5372, item.ResidenceID, 5372, 14, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 5375, "Store", 5375, 4, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n");
            WriteLiteral("                                                                            <center>\r\n");
            WriteLiteral("                                                                                <img");
            BeginWriteAttribute("src", " src=\"", 5678, "\"", 5760, 1);
#nullable restore
#line 105 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 5684, string.Format(AppParameter.ResidenceImageFormat, item.BaseURL, item.Residence.Parameter, item.Residence.Value.ToString("dd.MM.yyyy"), item.ResidenceName), 5684, 76, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" alt=\"residence-image\"");
            BeginWriteAttribute("class", " class=\"", 5761, "\"", 5769, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n                                                                            </center>\r\n                                                                        </a>\r\n                                                                        <center>\r\n                                                                            <p>");
#nullable restore
#line 108 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                          Write(item.ResidenceService);

#line default
#line hidden
#nullable disable
            WriteLiteral("</p>\r\n                                                                            <p>");
#nullable restore
#line 109 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                          Write(item.ResidenceEmail);

#line default
#line hidden
#nullable disable
            WriteLiteral("</p>\r\n                                                                            <p>");
#nullable restore
#line 110 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                          Write(item.ResidenceContact);

#line default
#line hidden
#nullable disable
            WriteLiteral("</p>\r\n                                                                        </center>\r\n");
#nullable restore
#line 111 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                    }
                                                                    else
                                                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                                        <center>\r\n                                                                            <img");
            BeginWriteAttribute("src", " src=\"", 6681, "\"", 6763, 1);
#nullable restore
#line 114 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 6687, string.Format(AppParameter.ResidenceImageFormat, item.BaseURL, item.Residence.Parameter, item.Residence.Value.ToString("dd.MM.yyyy"), item.ResidenceName), 6687, 76, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" alt=\"residence-image\"");
            BeginWriteAttribute("class", " class=\"", 6764, "\"", 6772, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n                                                                        </center>\r\n");
            WriteLiteral("                                                                        <center>\r\n                                                                            <h6>");
#nullable restore
#line 117 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                           Write(item.ResidenceName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h6>\r\n                                                                        </center>\r\n");
#nullable restore
#line 118 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                                    <center>\r\n                                                                        <form");
            BeginWriteAttribute("action", " action=\"", 6990, "\"", 7050, 1);
            WriteAttributeValue("", 6999, Url.Action("DeleteVisitor", "Visitor", new { vId = item.ResidenceID }), 6999, 50, false);
            EndWriteAttribute();
            WriteLiteral(" method=\"post\" class=\"d-inline\" onsubmit=\"return confirm('Delete this visitor?')\">");
            Write(Html.AntiForgeryToken());
            WriteLiteral("<button type=\"submit\" class=\"btn btn-sm btn-outline-danger\">Delete</button></form>\r\n                                                                    </center>\r\n");
            WriteLiteral("                                                                </div>\r\n                                                            </div>\r\n                                                        </div>\r\n");
#nullable restore
#line 122 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                            </div>
                                        </div>
                                    </div>

                                    <div class=""tab-pane"" id=""vistedMallTab"">
                                        <div class=""row"">
                                            <div class=""td-gallery sortable"">
");
#nullable restore
#line 130 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                   
                                                    var array_vistedBuilding = Model.Buildings.Where(o => o.Active)
                    .Select(o => o.BuildingID.ToString())
                    .ToArray();
                                                    var vistedBuildingIDList = string.Join(",", array_vistedBuilding);
                                                    var BA_VB = Model.ResBuildings.Where(o => vistedBuildingIDList.Split(',').Contains(o.BuildingID)).OrderBy(o => o.BuildingID);
                                                    foreach (var item in BA_VB)
                                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                        <div class=\"mt-2 mb-2\">\r\n                                                            <div class=\"card\">\r\n                                                                <div class=\"card-body\">\r\n");
#nullable restore
#line 137 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                     if (Model.UserID > 0)
                                                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                                        <!-- Unlike -->\r\n");
            WriteLiteral("                                                                        <a");
            BeginWriteAttribute("href", " href=\"", 8857, "\"", 8867, 0);
            EndWriteAttribute();
            WriteLiteral(" data-bs-toggle=\"modal\"");
            BeginWriteAttribute("data-bs-target", " data-bs-target=\"", 8885, "\"", 8911, 2);
#nullable restore
#line 140 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 8905, item.ResidenceID, 8905, 14, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 8908, "Map", 8908, 3, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                                                                            <center>\r\n                                                                                <img");
            BeginWriteAttribute("src", " src=\"", 9049, "\"", 9131, 1);
#nullable restore
#line 142 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 9055, string.Format(AppParameter.ResidenceImageFormat, item.BaseURL, item.Residence.Parameter, item.Residence.Value.ToString("dd.MM.yyyy"), item.ResidenceName), 9055, 76, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" alt=\"residence-image\"");
            BeginWriteAttribute("class", " class=\"", 9132, "\"", 9140, 0);
            EndWriteAttribute();
            WriteLiteral(@" />
                                                                            </center>
                                                                        </a>
                                                                        <center>
                                                                            <h6>");
#nullable restore
#line 145 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                           Write(item.ResidenceName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h6>\r\n                                                                        </center>\r\n                                                                        <a");
            BeginWriteAttribute("href", " href=\"", 9455, "\"", 9465, 0);
            EndWriteAttribute();
            WriteLiteral(" data-bs-toggle=\"modal\"");
            BeginWriteAttribute("data-bs-target", " data-bs-target=\"", 9483, "\"", 9510, 2);
#nullable restore
#line 147 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 9503, item.ResidenceID, 9503, 14, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 9506, "Store", 9506, 4, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                                                                            <center>\r\n                                                                                <img");
            BeginWriteAttribute("src", " src=\"", 9647, "\"", 9729, 1);
#nullable restore
#line 149 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 9653, string.Format(AppParameter.ResidenceImageFormat, item.BaseURL, item.Residence.Parameter, item.Residence.Value.ToString("dd.MM.yyyy"), item.ResidenceName), 9653, 76, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" alt=\"residence-image\"");
            BeginWriteAttribute("class", " class=\"", 9730, "\"", 9738, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n                                                                            </center>\r\n                                                                        </a>\r\n                                                                        <center>\r\n                                                                            <p>");
#nullable restore
#line 152 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                          Write(item.ResidenceService);

#line default
#line hidden
#nullable disable
            WriteLiteral("</p>\r\n                                                                            <p>");
#nullable restore
#line 153 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                          Write(item.ResidenceEmail);

#line default
#line hidden
#nullable disable
            WriteLiteral("</p>\r\n                                                                            <p>");
#nullable restore
#line 154 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                          Write(item.ResidenceContact);

#line default
#line hidden
#nullable disable
            WriteLiteral("</p>\r\n                                                                        </center> <br />\r\n");
#nullable restore
#line 156 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                    }
                                                                    else
                                                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                                        <center>\r\n                                                                            <img");
            BeginWriteAttribute("src", " src=\"", 10615, "\"", 10697, 1);
#nullable restore
#line 159 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 10621, string.Format(AppParameter.ResidenceImageFormat, item.BaseURL, item.Residence.Parameter, item.Residence.Value.ToString("dd.MM.yyyy"), item.ResidenceName), 10621, 76, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" alt=\"residence-image\"");
            BeginWriteAttribute("class", " class=\"", 10698, "\"", 10706, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n                                                                        </center>\r\n");
            WriteLiteral("                                                                        <center>\r\n                                                                            <h6>");
#nullable restore
#line 162 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                           Write(item.ResidenceName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h6>\r\n                                                                        </center>\r\n");
#nullable restore
#line 163 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                                </div>\r\n                                                            </div>\r\n                                                        </div>\r\n");
#nullable restore
#line 167 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                    }
                                                

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                            </div>
                                        </div>
                                    </div>

                                    <div class=""tab-pane"" id=""feedbackTab"">
                                        <div class=""row"">
                                            <div class=""td-gallery sortable"">
                                                <div class=""col-md-5"">
                                                    <form method=""POST"" class=""needs-validation"" novalidate runat=""server"">
                                                        <div class="""">
                                                            <div>
                                                                <label for=""Name"" class=""form-label"">Name</label>
                                                                <input type=""text"" class=""form-control"" name=""Name"" placeholder=""Name"" value=""");
#nullable restore
#line 175 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                                                                            Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" readonly>
                                                                <div id=""NameRequired"" class=""invalid-feedback"">
                                                                    Please enter your visitor name!
                                                                </div> <br />
                                                            </div>

                                                            <label for=""Email"" class=""form-label"">Email</label>
                                                            <div class=""input-group"">
                                                                <span class=""input-group-text"">@</span>
                                                                <input type=""email"" class=""form-control"" name=""Email"" placeholder=""Email"" value=""");
#nullable restore
#line 182 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                                                                                 Write(Model.Email);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" readonly>
                                                                <div id=""EmailRequired"" class=""invalid-feedback"">
                                                                    Please enter your visitor email!
                                                                </div>
                                                            </div> <br />

                                                            <label for=""Contact"" class=""form-label"">Contact</label>
                                                            <div class=""input-group"">
                                                                <span class=""input-group-text"">+6</span>
                                                                <input type=""number"" class=""form-control"" name=""Contact"" placeholder=""Contact"" value=""");
#nullable restore
#line 189 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                                                                                   Write(Model.Contact);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" readonly>
                                                                <div id=""ContactRequired"" class=""invalid-feedback"">
                                                                    Please enter your visitor contact!
                                                                </div>
                                                            </div> <br />

                                                            <div class=""mb-3"">
                                                                <label for=""Gender"" class=""form-label"">Gender</label>
                                                                <select class=""select2 form-control"" name=""Gender"" data-placeholder=""");
#nullable restore
#line 196 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                                                                                   Write(Model.Gender);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" readonly>

                                                                </select>
                                                                <div id=""GenderRequired"" class=""invalid-feedback"">
                                                                    Please select your visitor gender!
                                                                </div>
                                                            </div>
                                                            <div class=""mb-3"">
                                                                <label for=""Year"" class=""form-label"">Age</label>
                                                                <select class=""select2 form-control"" name=""Year"" data-placeholder=""");
#nullable restore
#line 204 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                                                                               Write(Model.Year);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" readonly>

                                                                </select>
                                                                <div id=""YearRequired"" class=""invalid-feedback"">
                                                                    Please select your visitor age!
                                                                </div>
                                                            </div> <br />

                                                            <label for=""Feedback"" class=""form-label"">Feedback / Issues</label>
                                                            <textarea class=""form-control"" id=""Feedback"" name=""Feedback"" placeholder=""Feedback..."" required></textarea>
                                                            <div id=""FeedbackRequired"" class=""invalid-feedback"">
                                                                Please enter your visitor feedback / issues!
                                                            </div>
                                                        </div> <br />

                 ");
            WriteLiteral(@"                                       <div class=""text-md-end"">
                                                            <button class=""btn btn-success length"" type=""submit"">Submit Feedback / Issues</button>
                                                        </div>
                                                    </form> <br />
                                                </div>
                                            </div>
                                        </div>
                                    </div>

                                    <div class=""tab-pane"" id=""supportTab"">
                                        <center>
                                            <div class=""row"">
");
            WriteLiteral("                                                <div class=\"col-md-6\">\r\n");
            WriteLiteral("                                                    <a");
            BeginWriteAttribute("href", " href=\"", 14810, "\"", 14817, 0);
            EndWriteAttribute();
            WriteLiteral(" data-bs-toggle=\"modal\" data-bs-target=\"#CallMyTorrovelAdminSuper\">\r\n");
            WriteLiteral("                                                        <img class=\"d-flex me-2\"");
            BeginWriteAttribute("src", " src=\"", 14980, "\"", 15033, 1);
#nullable restore
#line 239 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 14986, AppParameter.CallProjectVoip, 14986, 47, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" style=\"width: 120px\" />\r\n                                                    </a> <br />\r\n                                                    Alex Morgan\r\n                                                </div>\r\n");
            WriteLiteral("                                                <div class=\"col-md-6\">\r\n");
            WriteLiteral("                                                    <a");
            BeginWriteAttribute("href", " href=\"", 15193, "\"", 15200, 0);
            EndWriteAttribute();
            WriteLiteral(" data-bs-toggle=\"modal\" data-bs-target=\"#CallLocalOfficer\">\r\n");
            WriteLiteral("                                                        <img class=\"d-flex me-2\"");
            BeginWriteAttribute("src", " src=\"", 15363, "\"", 15419, 1);
#nullable restore
#line 248 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 15369, AppParameter.CallProjectOfficer, 15369, 50, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" style=\"width: 120px\" />\r\n                                                    </a> <br />\r\n                                                    Sam Taylor\r\n                                                </div>\r\n");
            WriteLiteral(@"                                            </div>
                                        </center>
                                    </div>

                                    <div class=""tab-pane"" id=""faqTab"">
                                        <div class=""row"">
                                            <div class=""td-gallery sortable"">
                                                <div class=""col-md-5"">
");
#nullable restore
#line 259 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                     if(Model.usp.ElementAtOrDefault(0) != null)
                                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                                        <div class=""card mb-1"">
                                                            <div class=""card-header"" id=""heading");
#nullable restore
#line 261 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                               Write(Model.usp[0].USP);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"Two"">
                                                                <h5 class=""my-0 font-weight-normal"">
                                                                    <button class=""btn btn-link collapsed"" data-bs-toggle=""collapse"" data-bs-target=""#collapse");
#nullable restore
#line 263 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                                                                                                         Write(Model.usp[0].USP);

#line default
#line hidden
#nullable disable
            WriteLiteral("Two\" aria-expanded=\"false\" aria-controls=\"collapse");
            Write(Model.usp[0].USP);
            WriteLiteral("Two\">\r\n                                                                        ");
#nullable restore
#line 264 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                   Write(Model.usp[0].USP);

#line default
#line hidden
#nullable disable
            WriteLiteral("(What is it about?)\r\n                                                                    </button>\r\n                                                                </h5>\r\n                          " +
"                                  </div>\r\n\r\n                                                            <div");
            BeginWriteAttribute("id", " id=\"", 18077, "\"", 18111, 3);
            WriteAttributeValue("", 18082, "collapse", 18082, 8, true);
#nullable restore
#line 268 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 18090, Model.usp[0].USP, 18090, 21, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 18111, "Two", 18111, 3, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"collapse\"");
            BeginWriteAttribute("aria-labelledby", " aria-labelledby=\"", 18127, "\"", 18151, 3);
            WriteAttributeValue("", 18147, "heading", 18147, 7, false);
#nullable restore
#line 268 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 18154, Model.usp[0].USP, 18154, 21, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 18151, "Two", 18151, 3, true);
            EndWriteAttribute();
            WriteLiteral(@" data-parent=""#accordion"">
                                                                <div class=""card-body"">
                                                                    ");
#nullable restore
#line 270 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                               Write(Model.usp[0].USPReference);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            WriteLiteral("                                                                    <a");
            BeginWriteAttribute("href", " href=\"", 18470, "\"", 18483, 1);
#nullable restore
#line 271 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 18477, Model.usp[0].URL, 18477, 6, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" target=\"_blank\" style=\"text-decoration:none\">");
#nullable restore
#line 271 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                                                Write(Model.usp[0].URL);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n                                                                </div>\r\n                                                            </div>\r\n                                                        </div>\r\n");
#nullable restore
#line 274 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 276 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                     if (Model.usp.ElementAtOrDefault(1) != null)
                                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                                        <div class=""card mb-1"">
                                                            <div class=""card-header"" id=""heading");
#nullable restore
#line 278 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                               Write(Model.usp[1].USP);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"Three"">
                                                                <h5 class=""my-0 font-weight-normal"">
                                                                    <button class=""btn btn-link collapsed"" data-bs-toggle=""collapse"" data-bs-target=""#collapse");
#nullable restore
#line 280 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                                                                                                         Write(Model.usp[1].USP);

#line default
#line hidden
#nullable disable
            WriteLiteral("Three\" aria-expanded=\"false\" aria-controls=\"collapse");
            Write(Model.usp[1].USP);
            WriteLiteral("Three\">\r\n                                                                        ");
#nullable restore
#line 281 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                   Write(Model.usp[1].USP);

#line default
#line hidden
#nullable disable
            WriteLiteral("(How to use it?)\r\n                                                                    </button>\r\n                                                                </h5>\r\n                        " +
"                                    </div>\r\n\r\n                                                            <div");
            BeginWriteAttribute("id", " id=\"", 19807, "\"", 19843, 3);
            WriteAttributeValue("", 19812, "collapse", 19812, 8, true);
#nullable restore
#line 285 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 19820, Model.usp[1].USP, 19820, 23, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 19843, "Three", 19843, 5, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"collapse\"");
            BeginWriteAttribute("aria-labelledby", " aria-labelledby=\"", 19861, "\"", 19887, 3);
            WriteAttributeValue("", 19881, "heading", 19881, 7, false);
#nullable restore
#line 285 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 19888, Model.usp[1].USP, 19888, 23, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 19887, "Three", 19887, 5, true);
            EndWriteAttribute();
            WriteLiteral(@" data-parent=""#accordion"">
                                                                <div class=""card-body"">
                                                                    ");
#nullable restore
#line 287 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                               Write(Model.usp[1].USPReference);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            WriteLiteral("                                                                    <a");
            BeginWriteAttribute("href", " href=\"", 20204, "\"", 20217, 1);
#nullable restore
#line 288 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 20211, Model.usp[1].URL, 20211, 6, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" target=\"_blank\" style=\"text-decoration:none\">");
#nullable restore
#line 288 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                                                Write(Model.usp[1].URL);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n                                                                </div>\r\n                                                            </div>\r\n                                                        </div>\r\n");
#nullable restore
#line 291 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 293 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                     if (Model.usp.ElementAtOrDefault(2) != null)
                                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                                        <div class=""card mb-1"">
                                                            <div class=""card-header"" id=""heading");
#nullable restore
#line 295 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                               Write(Model.usp[2].USP);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"One"">
                                                                <h5 class=""my-0 font-weight-normal"">
                                                                    <button class=""btn btn-link"" data-bs-toggle=""collapse"" data-bs-target=""#collapse");
#nullable restore
#line 297 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                                                                                                       Write(Model.usp[2].USP);

#line default
#line hidden
#nullable disable
            WriteLiteral("One\" aria-expanded=\"true\" aria-controls=\"collapse");
            Write(Model.usp[2].USP);
            WriteLiteral("One\">\r\n                                                                        ");
#nullable restore
#line 298 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                   Write(Model.usp[2].USP);

#line default
#line hidden
#nullable disable
            WriteLiteral("(How to use?)\r\n                                                                    </button>\r\n                                         " +
"                       </h5>\r\n                                                            </div>\r\n\r\n                " +
"                                            <div");
            BeginWriteAttribute("id", " id=\"", 21504, "\"", 21540, 3);
            WriteAttributeValue("", 21509, "collapse", 21509, 8, true);
#nullable restore
#line 302 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 21517, Model.usp[2].USP, 21517, 23, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 21540, "One", 21540, 3, true);
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 21548, "\"", 21573, 1);
            WriteAttributeValue("", 21556, "collapse", 21556, 8, true);
            WriteAttributeValue(" ", 21564, "show", 21565, 5, true);
            EndWriteAttribute();
            BeginWriteAttribute("aria-labelledby", " aria-labelledby=\"", 21574, "\"", 21603, 3);
            WriteAttributeValue("", 21592, "heading", 21592, 7, true);
            WriteAttributeValue("", 21599, Model.usp[2].USP, 21599, 23, false);
            WriteAttributeValue("", 21622, "One", 21622, 3, true);
            EndWriteAttribute();
            WriteLiteral(" data-parent=\"#accordion\">\r\n                                                                <div class=\"card-body\">\r\n                                                                    ");
#nullable restore
#line 304 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                               Write(Model.usp[2].USPReference);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            WriteLiteral("                                                                    <a");
            BeginWriteAttribute("href", " href=\"", 21844, "\"", 21857, 1);
#nullable restore
#line 305 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 21851, Model.usp[2].URL, 21851, 6, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" target=\"_blank\" style=\"text-decoration:none\">");
#nullable restore
#line 305 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                                                                                Write(Model.usp[2].URL);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n                                                                </div>\r\n                                                            </div>\r\n                                                        </div>\r\n");
#nullable restore
#line 308 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                                </div>
                                            </div>
                                        </div>
                                    </div>

                                    <div class=""tab-pane"" id=""discountsTab"">
                                        <div class=""card"">
                                            <div class=""card-body"">
");
#nullable restore
#line 317 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                 foreach (var residence in Model.Residences.Where(o => o.IsActivateDiscount == true).ToList())
                                                {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                                    <a");
            BeginWriteAttribute("href", " href=\"", 22689, "\"", 22699, 0);
            EndWriteAttribute();
            WriteLiteral(" data-bs-toggle=\"modal\"");
            BeginWriteAttribute("data-bs-target", " data-bs-target=\"", 22717, "\"", 22747, 2);
#nullable restore
#line 318 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 22741, residence.ResidenceID, 22741, 16, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 22744, "Code", 22744, 3, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                                                        <img class=\"rounded mx-auto img-fluid d-block\"");
            BeginWriteAttribute("src", " src=\"", 22869, "\"", 22951, 1);
#nullable restore
#line 319 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
WriteAttributeValue("", 22875, string.Format(AppParameter.ResidenceImageFormat, residence.BaseURL, residence.Residence.Parameter, residence.Residence.Value.ToString("dd.MM.yyyy"), residence.ResidenceName), 22875, 76, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" alt=\"user-image\"");
            BeginWriteAttribute("class", " class=\"", 22952, "\"", 22960, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n                                                    </a>\r\n");
#nullable restore
#line 321 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
                                                }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            </div>\r\n                                        </div>\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div> \r\n            </div>\r\n        </div>\r\n    </div>\r\n");
            DefineSection("LanguageJS", async() => {
                WriteLiteral("\r\n    <script>\r\n        console.log(\"VS Controller >>> Mall Navigation - Visitor >>> List >>> Language Call\");\r\n    </script>\r\n");
            }
            );
#nullable restore
#line 339 "D:\MIVORIA IT SOLUTIONS\Projects\torroVel_RMS\src\RMS.Web\Views\Visitor\List.cshtml"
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RMS.Utility.Models.VisitorVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
