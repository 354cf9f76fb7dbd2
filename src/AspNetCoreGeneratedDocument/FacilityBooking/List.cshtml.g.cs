#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Collections.Generic;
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
    #nullable disable
    #nullable restore
    #line 2 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line default
    #nullable disable
    #nullable restore
    #line 3 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Web.Models;
    #line default
    #nullable disable
    #nullable restore
    #line 4 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Web.Global;
    #line default
    #nullable disable
    #nullable restore
    #line 5 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Web;
    #line default
    #nullable disable
    #nullable restore
    #line 9 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using System.Text.Json;
    #line default
    #nullable disable
    #nullable restore
    #line 10 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models;
    #line default
    #nullable disable
    #nullable restore
    #line 11 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Search;
    #line default
    #nullable disable
    #nullable restore
    #line 12 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Lookup;
    #line default
    #nullable disable
    #nullable restore
    #line 13 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Account;
    #line default
    #nullable disable
    #nullable restore
    #line 14 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.System;
    #line default
    #nullable disable
    #nullable restore
    #line 15 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Report;
    #line default
    #nullable disable
    #nullable restore
    #line 16 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Dashboard;
    #line default
    #nullable disable
    #nullable restore
    #line 17 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Dashboard.Chart;
    #line default
    #nullable disable
    #nullable restore
    #line 18 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Address;
    #line default
    #nullable disable
    #nullable restore
    #line 19 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Applicant;
    #line default
    #nullable disable
    #nullable restore
    #line 20 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Inquiry;
    #line default
    #nullable disable
    #nullable restore
    #line 21 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Lodging;
    #line default
    #nullable disable
    #nullable restore
    #line 22 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Facility;
    #line default
    #nullable disable
    #nullable restore
    #line 23 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Maintenance;
    #line default
    #nullable disable
    #nullable restore
    #line 24 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.LiquidFilter;
    #line default
    #nullable disable
    #nullable restore
    #line 25 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Event;
    #line default
    #nullable disable
    #nullable restore
    #line 26 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.FacilityBooking;
    #line default
    #nullable disable
    #nullable restore
    #line 27 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.StudentValuation;
    #line default
    #nullable disable
    #nullable restore
    #line 28 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.QRScan;
    #line default
    #nullable disable
    #nullable restore
    #line 29 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Profile;
    #line default
    #nullable disable
    #nullable restore
    #line 30 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Application;
    #line default
    #nullable disable
    #nullable restore
    #line 31 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Nationality;
    #line default
    #nullable disable
    #nullable restore
    #line 32 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Announcement;
    #line default
    #nullable disable
    #nullable restore
    #line 33 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.Billing;
    #line default
    #nullable disable
    #nullable restore
    #line 34 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\_ViewImports.cshtml"
    using RMS.Utility.Models.ChooseRoom;
    #line default
    #nullable disable
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"803270ca5f12430785245a4035c991586e668c5ea0d9a923b7bd9c193b3d8e45", @"/Views/FacilityBooking/List.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"a5a32a98c31f51010152e8291def50a3a6af7441d84a418e588bfaa93060c33a", @"/Views/_ViewImports.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FacilityBooking/List.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_FacilityBooking_List : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RMS.Utility.Models.FacilityBookingVM>
    #nullable disable
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral(@"
");
#nullable restore
#line 2 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
  
    var pageList = (FacilityBookingsList)ViewBag.PageList;
    var roles = (List<AccountRoleModel>)ViewBag.Roles;
    ViewBag.PreferredTimes = (List<PreferredTimeRequest>)GlobalVar.Context.PreferredTime;

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
<div class=""row g-1 pt-1"">
    <div class=""col-12"">
        <h1 class=""pt-3  fw-bold"">");
#nullable restore
#line 13 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                          Write(ViewData["pageSubTitle"].ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</h1>
    </div> 
</div>

<div class=""row g-2 d-flex justify-content-between align-items-center pb-2"">
    <div class=""col-auto"">
        <!-- form start-->
        <form method=""get"" class=""d-inline-block"">
            <div class=""input-group mb-2"">
                <input type=""text"" name=""filter"" class=""form-control"" placeholder=""Search room booking...""");
            BeginWriteAttribute("value", " value=\"", 663, "\"", 698, 1);
#nullable restore
#line 21 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
WriteAttributeValue("", 671, pageList.AppliedFilter, 671, 27, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@" />
                <button type=""submit"" class=""btn btn-secondary"" title=""Click to apply filter.""> <i class=""bi bi-search size-sm""></i> </button>
            </div>
        </form>
        <!-- form end-->
    </div>
    
    <div class=""col-auto"">
        <div class=""dropdown"">
            <button class=""btn  fw-bold dropdown-toggle mb-2"" type=""button"" id=""dropdownMenuButton1"" data-bs-toggle=""dropdown"" aria-expanded=""false"">
                ");
#nullable restore
#line 30 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
           Write(ViewData["pageSubTitle"].ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
            </button>
            <ul class=""dropdown-menu dropdown-menu-lg-end text-small"" aria-labelledby=""dropdownMenuButton1"" style="""">
                <li><a class=""dropdown-item"" id=""lReservations"" href=""javascript:void(0)"">Reservations</a></li>
                <li><a class=""dropdown-item"" id=""lAccounts"" href=""javascript:void(0)"">Accounts</a></li>
                <li>
                    <hr class=""dropdown-divider"">
                </li>
                <li><a class=""dropdown-item link-danger"" id=""lRejected"" href=""javascript:void(0)"">Rejected</a></li>
                <li><a class=""dropdown-item link-warning"" id=""lCanceled"" href=""javascript:void(0)"">Canceled</a></li>
                <li><a class=""dropdown-item link-info"" id=""lCompleted"" href=""javascript:void(0)"">Completed</a></li>
                <li><a class=""dropdown-item link-success"" id=""lAccepted"" href=""javascript:void(0)"">Accepted</a></li>
            </ul>
        </div>
    </div>

    <div class=""col-auto"">
        <a href=""");
            Write(Url.Action("Add"));
            WriteLiteral(@""" class=""btn rmsCustomlBtnGeneral btn-sm mb"" title=""Add Room Booking"">
            Create Booking
        </a>
    </div>
    <!--- new button -->
</div>

<div class=""row g-2 d-flex justify-content-between align-items-center"">
    <div class=""col-auto"">
        <!-- sort by start-->
        <div class=""dd-wrapper  table-button"">
            ");
            WriteLiteral(@"
        </div>
        <!-- sort by end -->
    </div>

    <div class=""col-auto mx-auto"">
        <div id=""paginationContainer"">
            ");
#nullable restore
#line 75 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
       Write(await Html.PartialAsync("_Pagination"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </div>\r\n    </div> <!-- pagination-->\r\n</div>\r\n\r\n<div class=\"row g-2 pt-2\">\r\n    <div class=\"col-12\">\r\n        <div class=\"table-responsive \">\r\n            <table class=\"table table-bordered table-rounded table-striped border gs-2 align-middle my-0\" id=\"tblReservation\">\r\n                <thead>\r\n                <th class=\"custom_th_data\" style=\"width:14%;\">\r\n                    Reference #\r\n                </th>\r\n                <th class=\"custom_th_data\" style=\"width:16%;\">\r\n                    Date Requested\r\n                </th>\r\n                <th></th>\r\n                <th></th>\r\n                <th class=\"custom_th_data\" style=\"width:14%;\">\r\n                    Category\r\n                </th>\r\n                <th class=\"custom_th_data\" style=\"width:10%;\">\r\n                    Status\r\n                </th>\r\n                ");
            WriteLiteral("<th style=\"width:10%;\"></th>\r\n                </thead>\r\n                <tbody>\r\n");
#nullable restore
#line 100 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                    foreach (var item in pageList.Items)
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <tr>\r\n                        <td class=\"align-middle\">\r\n                            <div>\r\n");
#nullable restore
#line 104 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                 if (item.appNumber != null)
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                    <span>
                                        <strong class=""text-gray-600"">");
#nullable restore
#line 106 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                 Write(item.appNumber);

#line default
#line hidden
#nullable disable
            WriteLiteral("</strong>\r\n                                    </span>\r\n");
#nullable restore
#line 108 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                }
                                else
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                    <span class=\"text-gray\">N/A</span>\r\n");
#nullable restore
#line 112 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"     
                            </div>
                        </td>
                        <td class=""align-middle"">
                            <div><span class=""text-gray"">
                                    ");
#nullable restore
#line 116 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                               Write(item.dateFiled.HasValue ? item.dateFiled.Value.ToShortDateString() : "--");

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                </span> </div>\r\n                        </td>\r\n                        <td>\r\n                            <div>\r\n                                <div class=\"symbol symbol-50px me-2\">\r\n");
#nullable restore
#line 120 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                     if (item.category == "Reservation")
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <span class=""symbol-label bg-light-info"">
                                            <img alt="""" src=""/media/svg/icons/Home/Library.svg"" class=""h-50 align-self-center"">
                                        </span>
");
#nullable restore
#line 123 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                    }
                                    else
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <span class=""symbol-label bg-light-success"">
                                            <img alt="""" src=""/media/svg/icons/Home/Library.svg"" class=""h-50 align-self-center"">
                                        </span>
");
#nullable restore
#line 127 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"

                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                </div>\r\n                                <div class=\"d-flex flex-column justify-content-center\">\r\n");
#nullable restore
#line 130 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                     if (item.firstname != null || item.lastname != null)
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <span class=""fs-6 fw-bold text-gray-800 text-hover-primary"">");
#nullable restore
#line 131 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                                               Write(item.firstname);

#line default
#line hidden
#nullable disable
            WriteLiteral(" ");
#nullable restore
#line 131 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                                                              Write(item.lastname);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span>\r\n");
#nullable restore
#line 132 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    <a class=\"text-gray\" href=\"javascript:void(0)\"");
            BeginWriteAttribute("id", " id=\"", 7104, "\"", 7130, 2);
            WriteAttributeValue("", 7109, "BookedBy_", 7109, 9, true);
            WriteAttributeValue("", 7118, item.id, 7118, 10, false);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 134 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                       Write(item.username);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n                                </div>\r\n                            </div>\r\n\r\n\r\n                        </td>\r\n                        <td class=\"align-middle\">\r\n");
#nullable restore
#line 141 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                             if (item.category == "Reservation")
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                <div class=""badge py-3 px-4 fs-7 tt badge-light-dark"">Room Booking</div>
");
#nullable restore
#line 143 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                            }
                            else
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                <div class=""badge py-3 px-4 fs-7 tt badge-light-dark"">Account Registration</div>
");
#nullable restore
#line 146 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                            }

#line default
#line hidden
#nullable disable
            WriteLiteral("                        </td>\r\n                        <td class=\"align-middle\">\r\n");
#nullable restore
#line 149 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                             if (item.status == "Pending")
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                <div class=""badge py-3 px-4 fs-7 tt badge-light-warning"">");
#nullable restore
#line 151 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                                   Write(item.status);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n");
#nullable restore
#line 152 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                            }
                            else if (item.status == "Accepted")
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                <div class=""badge py-3 px-4 fs-7 tt badge-light-primary"">");
#nullable restore
#line 155 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                                    Write(item.status);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n");
#nullable restore
#line 156 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                            }
                            else if (item.status == "Completed")
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                <div class=""badge py-3 px-4 fs-7 tt badge-light-success"">");
#nullable restore
#line 159 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                                    Write(item.status);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n");
#nullable restore
#line 160 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                            }
                            else if (item.status == "Rejected")
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                <div class=""badge py-3 px-4 fs-7 tt badge-light-danger"">");
#nullable restore
#line 163 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                                   Write(item.status);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n");
#nullable restore
#line 164 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                            }
                            else
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                <div class=""badge py-3 px-4 fs-7 tt badge-light-dark"">");
#nullable restore
#line 167 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                                 Write(item.status);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n");
#nullable restore
#line 168 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                            }

#line default
#line hidden
#nullable disable
            WriteLiteral("                        </td>\r\n");
#nullable restore
#line 170 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                         if (item.category == "Reservation")
                        {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                            <td class=""align-middle""> <a class=""btn btn-sm btn-secondary"" href=""javascript:void(0)""");
            BeginWriteAttribute("id", " id=\"", 9386, "\"", 9412, 2);
            WriteAttributeValue("", 9391, "UserDetail_", 9391, 11, true);
#nullable restore
#line 172 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
WriteAttributeValue("", 9402, item.id, 9402, 10, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("> <i class=\"bi bi-list\"></i></a></td>\r\n");
#nullable restore
#line 173 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                        }
                        else
                        {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                            <td class=""align-middle""> <a class=""btn btn-sm btn-secondary"" href=""javascript:void(0)""");
            BeginWriteAttribute("id", " id=\"", 9673, "\"", 9723, 2);
            WriteAttributeValue("", 9678, "AccountBookingDetail_", 9678, 21, true);
#nullable restore
#line 176 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
WriteAttributeValue("", 9699, item.accountBookingId, 9699, 24, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("> <i class=\"bi bi-list\"></i></a></td>\r\n");
#nullable restore
#line 177 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                        }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </tr>\r\n");
#nullable restore
#line 179 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                </tbody>
            </table>          
        </div>
        <p></p>   
    </div> <!-- table -->
</div>

<div class=""modal fade rmsCustomlModal"" id=""modalUserDetail"">
</div>

<!-- modal reservation detail -->
<div class=""modal fade rmsCustomlModal"" id=""modalBookingDetail"">
</div>
<!-- modal reservation detail -->

<!-- modal account -->
<div class=""modal fade rmsCustomlModal"" id=""modalAccountBookingDetail"">
    <div class=""modal-dialog modal-dialog-centered modal-xl"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h5 class=""modal-title"" id=""exampleModalLabel"">Account Booking Detail</h5>
                <button type=""button"" class=""btn-close"" data-bs-dismiss=""modal"" aria-label=""Close""></button>
            </div>
            <div class=""modal-body"">
                <div class=""table-responsive"">
                    <table class=""table table-sm table-bordered table-rounded table-striped bor");
            WriteLiteral("der gy-6\">\r\n                        <thead>\r\n                        <th>Reference #</th>\r\n                        <th>Type</th>\r\n                        <th>Category</th>\r\n                        <th>Status</th>\r\n                        <th>Additional Info</th>\r\n                        <th></th>\r\n                        </thead>\r\n                        <tbody>\r\n");
#nullable restore
#line 220 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                            foreach (var item in pageList.Items)
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                            <tr>\r\n                                <td>\r\n");
#nullable restore
#line 223 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                     if (item.appNumber != null)
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                        <span>\r\n                                            ");
#nullable restore
#line 225 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                       Write(item.appNumber);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                        </span>\r\n");
#nullable restore
#line 227 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                    }
                                    else
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                        <span class=\"text-gray\">N/A</span>\r\n");
#nullable restore
#line 231 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                </td>
                                <td>
                                    <div class=""badge badge-light-dark"">Account Registration</div>
                                </td>
                                <td>
");
#nullable restore
#line 237 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                     if (item.status == "Pending")
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <div class=""badge badge-light-warning"">");
#nullable restore
#line 239 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                          Write(item.status);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n");
#nullable restore
#line 240 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                    }
                                    else if (item.status == "Accepted")
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <div class=""badge badge-light-primary"">");
#nullable restore
#line 243 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                           Write(item.status);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n");
#nullable restore
#line 244 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                    }
                                    else if (item.status == "Completed")
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <div class=""badge badge-light-success"">");
#nullable restore
#line 247 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                           Write(item.status);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n");
#nullable restore
#line 248 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                    }
                                    else if (item.status == "Rejected")
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <div class=""badge badge-light-danger"">");
#nullable restore
#line 251 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                          Write(item.status);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n");
#nullable restore
#line 252 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                    }
                                    else
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <div class=""badge badge-light-dark"">");
#nullable restore
#line 255 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                                                        Write(item.status);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n");
#nullable restore
#line 256 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                </td>\r\n                                <td>\r\n");
#nullable restore
#line 259 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                     if (item.category == "Reservation")
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                        <div class=\"badge badge-light-dark\">Room Booking</div>\r\n");
#nullable restore
#line 261 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                    }
                                    else
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <div class=""badge badge-light-dark"">Account Registration</div>
");
#nullable restore
#line 264 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                </td>\r\n                                <td> <a class=\"btn btn-sm btn-light-primary\" href=\"javascript:void(0)\"");
            BeginWriteAttribute("id", " id=\"", 12380, "\"", 12404, 2);
            WriteAttributeValue("", 12385, "UserDetail_", 12385, 11, true);
#nullable restore
#line 266 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
WriteAttributeValue("", 12396, item.id, 12396, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("> Detail</a></td>\r\n                            </tr>\r\n");
#nullable restore
#line 268 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                            }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                        </tbody>
                    </table>
                </div>
            </div>
        </div>
    </div>
</div>

<script type=""text/javascript"">

    $(document).ready(function () {
        //paginator
        $(""#paginationContainer"").on('click', ""a"", async function (e) {
            e.preventDefault();
            var page = $(this).attr(""page"");
            var params = {
                ");
#nullable restore
#line 283 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
           Write(Html.Raw(pageList.Params));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                page: page,
                viewState: document.getElementById(""hdfViewState"").value
            };
            var formData = new FormData();
            $.each(params, function (key, value) {
                if ($.isArray(value)) {
                    $.each(value, function (i, val) {
                        formData.append(key + ""["" + i + ""]"", val);
                    });
                } else {
                    formData.append(key, value);
                }
            });

            $(""#divPageLoading"").show();
            //lock and overlay
            $(""#divPageLoadingOverlay"").show();

            $.ajax({
                url: '");
#nullable restore
#line 305 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                 Write(Url.Action("Reload", "FacilityBooking"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"',
                type: 'POST',
                data: formData,
                processData: false,
                contentType: false,
                headers: { ""XSRF-TOKEN"": getAntiForgeryToken() },
                success: function (result) {
                    if (result.success) {
                        localStorage.setItem(""rememberScrollPosition"", true);
                        $(""#divPageLoadingOverlay"").hide();
                        location.href = result.result;
                    }
                    else {
                        $(""#divPageLoadingOverlay"").hide();
                        GlobalAlert(""error"", ""Unable to pagination!"", 3000);
                    }
                },
                error: function () {
                    $(""#divPageLoadingOverlay"").hide();
                    GlobalAlert(""error"", ""Server no response!"", 3000);
                }
            });
        });
        //paginator

        //user filter
        $(""#" +
        "lReservations"
#nullable restore
#line 339 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                 + @""").on(""click"", function () {
            $(""#divPageLoading"").show();
            var params = $('#masterForm').serialize();
            redirectPost('");
#nullable restore
#line 341 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                    Write(Url.Action("Reload", "FacilityBooking"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\', params);\r\n        });\r\n\r\n        $(\"#");
#nullable restore
#line 344 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
     Write("lAccounts"
#nullable restore
#line 344 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
               );

#line default
#line hidden
#nullable disable
            WriteLiteral("\").on(\"click\", function () {\r\n            $(\"#divPageLoading\").show();\r\n            var params = $(\'#masterForm\').serialize();\r\n            redirectPost(\'");
#nullable restore
#line 346 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                    Write(Url.Action("Reload", "FacilityBooking"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\', params);\r\n        });\r\n        $(\"#");
#nullable restore
#line 348 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
     Write("lRejected"
#nullable restore
#line 348 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
              );

#line default
#line hidden
#nullable disable
            WriteLiteral("\").on(\"click\", function () {\r\n            $(\"#divPageLoading\").show();\r\n            var params = $(\'#masterForm\').serialize();\r\n            redirectPost(\'");
#nullable restore
#line 350 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                    Write(Url.Action("Reload", "FacilityBooking"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\', params);\r\n        });\r\n        $(\"#");
#nullable restore
#line 352 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
     Write("lCanceled"
#nullable restore
#line 352 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
               );

#line default
#line hidden
#nullable disable
            WriteLiteral("\").on(\"click\", function () {\r\n            $(\"#divPageLoading\").show();\r\n            var params = $(\'#masterForm\').serialize();\r\n            redirectPost(\'");
#nullable restore
#line 354 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                    Write(Url.Action("Reload", "FacilityBooking"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\', params);\r\n        });\r\n        $(\"#");
#nullable restore
#line 356 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
     Write("lCompleted"
#nullable restore
#line 356 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                );

#line default
#line hidden
#nullable disable
            WriteLiteral("\").on(\"click\", function () {\r\n            $(\"#divPageLoading\").show();\r\n            var params = $(\'#masterForm\').serialize();\r\n            redirectPost(\'");
#nullable restore
#line 358 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                    Write(Url.Action("Reload", "FacilityBooking"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\', params);\r\n        });\r\n        $(\"#");
#nullable restore
#line 360 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
     Write("lAccepted"
#nullable restore
#line 360 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
               );

#line default
#line hidden
#nullable disable
            WriteLiteral("\").on(\"click\", function () {\r\n            $(\"#divPageLoading\").show();\r\n            var params = $(\'#masterForm\').serialize();\r\n            redirectPost(\'");
#nullable restore
#line 362 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                    Write(Url.Action("Reload", "FacilityBooking"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\', params);\r\n        });\r\n        //user filter\r\n\r\n        //user details\r\n        $(\"#");
#nullable restore
#line 366 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
     Write("tblReservation"
#nullable restore
#line 366 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                           );

#line default
#line hidden
#nullable disable
            WriteLiteral("\").on(\"click\", \'a[id^=BookedBy_]\', async function () {\r\n            var url =");
#nullable restore
#line 367 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                Write(Html.Raw($"'{@Url.Action("GetUserDetail", "FacilityBooking")}?id='"));

#line default
#line hidden
#nullable disable
            WriteLiteral("+this.id;\r\n            var options = {\r\n                url: url,\r\n                isModal: true,\r\n                dataType: \'HTML\',\r\n                method: \"GET\",\r\n                data: {\r\n");
            WriteLiteral("\r\n");
#nullable restore
#line 375 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                     foreach (var role in roles)
                    {
                        await Html.RenderPartialAsync("_DataRole", role);
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                },\r\n                modal: \'#modalUserDetail\',\r\n                ajaxCallBackSuccess: function () {\r\n                    $(this).find(\"#divPageLoading\").hide()\r\n                }\r\n            };\r\n            RenderPartialView(options);\r\n        });\r\n        //user details\r\n\r\n        //user booking details\r\n        $(\"#");
#nullable restore
#line 388 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
     Write("tblReservation"
#nullable restore
#line 388 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                           );

#line default
#line hidden
#nullable disable
            WriteLiteral("\").on(\"click\", \'a[id^=UserDetail_]\', async function () {\r\n            var url =");
#nullable restore
#line 389 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                Write(Html.Raw($"'{@Url.Action("GetBookingDetail", "FacilityBooking")}?id='"));

#line default
#line hidden
#nullable disable
            WriteLiteral("+this.id;\r\n            var options = {\r\n                url: url,\r\n                isModal: true,\r\n                dataType: \'HTML\',\r\n                method: \"GET\",\r\n                data: null,\r\n                modal: \'#modalBookingDetail\',\r\n                ajaxCallBackSuccess: function () {\r\n                    $(this).find(\"#divPageLoading\").hide()\r\n\r\n                    var categoryId = $(this).find(\"#hdncategory\").val();\r\n                    $(\"input[name=fightcategory][value=\" + categoryId + \"]\").attr(\'checked\', \'checked\');\r\n\r\n                    var $option = $(this).find(\'#ddFBList option\')\r\n                    $.each($option, function ( k, v ) {\r\n                        var timeSlot = $(v).data(\"customProperty\");\r\n                        if (moment(timeSlot).isSame(moment(\'1111-11-11T");
            WriteLiteral("\' + this.timeSlot)))\r\n                            $(this).attr(\"selected\", true);\r\n                    })\r\n                   \r\n                    $(this).find(\"#ddFBList\").change();\r\n                }\r\n            };\r\n            RenderPartialView(options);\r\n        });\r\n        //user booking details\r\n\r\n        //user account detail\r\n        $(\"#");
#nullable restore
#line 423 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
     Write("tblReservation"
#nullable restore
#line 423 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                           );

#line default
#line hidden
#nullable disable
            WriteLiteral("\").on(\"click\", \'a[id^=AccountBookingDetail_]\', async function () {\r\n            $(\"#divPageLoading\").show();\r\n            $(\"#divPageLoadingOverlay\").show();\r\n\r\n            var url =");
#nullable restore
#line 427 "C:\Users\dev\Desktop\CODING_PROJECTS\CAPSTONE\Source\RMS\RMS.Web\Views\FacilityBooking\List.cshtml"
                Write(Html.Raw($"'{@Url.Action("GetUserAccountBooking", "FacilityBooking")}?id='"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"+this.id;
            $.ajax({
                url: url,
                type: 'Get',
                dataType: 'json',
                success: function (response) {
                    if (response.success) {
                        $(""#divPageLoadingOverlay"").hide();
                        //open modla on success
                        $(""#modalAccountBookingDetail"").modal('show');
                    } else {
                        $(""#divPageLoadingOverlay"").hide();
                        GlobalAlert(""error"", ""oops somethings wrong..!"");
                    }
                },
                error: function () {
                    $(""#divPageLoadingOverlay"").hide();
                    GlobalAlert(""error"", ""Server no response!"", 3000);
                }
            });

        });
        //user account detail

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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RMS.Utility.Models.FacilityBookingVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
