/*
 * Declares the web layer's enums for days, account roles, admin payment status, announcements,
 * bills, document or banner types and email tracking. Each member carries a protobuf OriginalName
 * with the proto spelling, while C# code and ToString use the member name. Some zero members
 * differ in spelling, such as Arnull versus "ARNull". Every enum has a member at 0, the value
 * default(T) gives.
 */
using Grpc.Net.Client;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using System;
using static System.Net.Mime.MediaTypeNames;
using RMS.Utility.Common;
using System.Linq.Expressions;

namespace RMS.Web
{
    /// <summary>
    /// Declared in RMS.Web, this enum wins over System.DayOfWeek for unqualified uses in RMS.Web
    /// and its nested namespaces, because a namespace's own types are found before using-imported
    /// ones. Its values 0 to 6 match System.DayOfWeek's.
    /// </summary>
    public enum DayOfWeek
    {
        [Google.Protobuf.Reflection.OriginalName("SUNDAY")]
        Sunday = 0,
        [Google.Protobuf.Reflection.OriginalName("MONDAY")]
        Monday = 1,
        [Google.Protobuf.Reflection.OriginalName("TUESDAY")]
        Tuesday = 2,
        [Google.Protobuf.Reflection.OriginalName("WEDNESDAY")]
        Wednesday = 3,
        [Google.Protobuf.Reflection.OriginalName("THURSDAY")]
        Thursday = 4,
        [Google.Protobuf.Reflection.OriginalName("FRIDAY")]
        Friday = 5,
        [Google.Protobuf.Reflection.OriginalName("SATURDAY")]
        Saturday = 6,
    }
    /// <summary>
    /// UserController filters these roles for its pickers, and the role checks compare session role
    /// text with the member name "Arnull".
    /// </summary>
    public enum AccountRoleModel
    {
        /// <summary>
        /// ToString gives "Arnull" while the proto name is "ARNull", so string comparisons must use
        /// the C# spelling.
        /// </summary>
        [Google.Protobuf.Reflection.OriginalName("ARNull")]
        Arnull = 0,
        [Google.Protobuf.Reflection.OriginalName("SuperAdministrador")]
        SuperAdministrador = 1,
        [Google.Protobuf.Reflection.OriginalName("Administrador")]
        Administrador = 2,
        [Google.Protobuf.Reflection.OriginalName("Guardia")]
        Guardia = 3,
        [Google.Protobuf.Reflection.OriginalName("Tecnico")]
        Tecnico = 4,
        /// <summary>
        /// Usuario is left out of the Add form's role choices but is that form's default Role.
        /// </summary>
        [Google.Protobuf.Reflection.OriginalName("Usuario")]
        Usuario = 5,
    }
    public enum AdminpaymentStatusModel
    {
        [Google.Protobuf.Reflection.OriginalName("NillAdminpaymentStatusModel")]
        NillAdminpaymentStatusModel = 0,
        [Google.Protobuf.Reflection.OriginalName("PagoRequerido")]
        PagoRequerido = 1,
        [Google.Protobuf.Reflection.OriginalName("PagoVerificado")]
        PagoVerificado = 2,
        [Google.Protobuf.Reflection.OriginalName("PagoRechazado")]
        PagoRechazado = 3,
    }
    public enum AnnouncementTypeModel
    {
        [Google.Protobuf.Reflection.OriginalName("AnnouncementNill")]
        AnnouncementNill = 0,
        [Google.Protobuf.Reflection.OriginalName("Anuncio")]
        Anuncio = 1,
        [Google.Protobuf.Reflection.OriginalName("Noticia")]
        Noticia = 2,
    }
    /// <summary>
    /// Explicit values fix each member's number, so reordering members leaves stored or transmitted
    /// numbers unchanged.
    /// </summary>
    public enum BillModel
    {
        [Google.Protobuf.Reflection.OriginalName("BillNill")]
        BillNill = 0,
        [Google.Protobuf.Reflection.OriginalName("Mantenimiento")]
        Mantenimiento = 1,
        [Google.Protobuf.Reflection.OriginalName("Renovacion")]
        Renovacion = 2,
        [Google.Protobuf.Reflection.OriginalName("TarifaDepositoInstalaciones")]
        TarifaDepositoInstalaciones = 3,
        [Google.Protobuf.Reflection.OriginalName("TarifaUsoInstalaciones")]
        TarifaUsoInstalaciones = 4,
        [Google.Protobuf.Reflection.OriginalName("Otros")]
        Otros = 5,
        [Google.Protobuf.Reflection.OriginalName("Ingreso")]
        Ingreso = 6,
        [Google.Protobuf.Reflection.OriginalName("Salida")]
        Salida = 7,
    }
    public enum DocBannerTypeModel
    {
        /// <summary>
        /// The C# name BNone differs from the proto spelling only in letter case.
        /// </summary>
        [Google.Protobuf.Reflection.OriginalName("bNone")]
        BNone = 0,
        [Google.Protobuf.Reflection.OriginalName("Banner")]
        Banner = 1,
        [Google.Protobuf.Reflection.OriginalName("Documento")]
        Documento = 2,
    }
    public enum EmailTrackerModel
    {
        /// <summary>
        /// Etnull likewise differs in case from the proto name "ETNull", which matters wherever
        /// names rather than numbers are compared.
        /// </summary>
        [Google.Protobuf.Reflection.OriginalName("ETNull")]
        Etnull = 0,
        [Google.Protobuf.Reflection.OriginalName("Registro")]
        Registro = 1,
        [Google.Protobuf.Reflection.OriginalName("OlvidoContrasena")]
        OlvidoContrasena = 2,
        [Google.Protobuf.Reflection.OriginalName("Promocion")]
        Promocion = 3,
    }
}
