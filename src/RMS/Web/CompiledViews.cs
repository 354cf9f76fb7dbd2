// Registers the views that stand precompiled in src/AspNetCoreGeneratedDocument under their /Views paths.
using Microsoft.AspNetCore.Razor.Hosting;

[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views__ViewImports), "mvc.1.0.view", "/Views/_ViewImports.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views__ViewStart), "mvc.1.0.view", "/Views/_ViewStart.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_Inquiry_Add), "mvc.1.0.view", "/Views/Inquiry/Add.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_FacilityBooking_List), "mvc.1.0.view", "/Views/FacilityBooking/List.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_Management_List), "mvc.1.0.view", "/Views/Management/List.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_Technician_List), "mvc.1.0.view", "/Views/Technician/List.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_User_List), "mvc.1.0.view", "/Views/User/List.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_Visitor_List), "mvc.1.0.view", "/Views/Visitor/List.cshtml")]
