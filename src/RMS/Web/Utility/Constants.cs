/*
 * Reads the back-end addresses from configuration on every access and hands out gRPC channels and
 * constants built on them. Configuration must be assigned first, as Program does, or every address
 * read throws.
 */
using Grpc.Net.Client;
using Microsoft.Extensions.Configuration;

namespace RMS.Utility
{
    // Back-end addresses and role names; the addresses come from appsettings.json (section BackEnd).
    public static class Constants
    {
        public static IConfiguration Configuration { get; set; }

        /// <summary>
        /// A missing key gives null here rather than an error.
        /// </summary>
        public static string GrpcServiceUrl => Configuration["BackEnd:GrpcServiceUrl"];
        public static string ApiBaseUrl => Configuration["BackEnd:ApiBaseUrl"];
        public static string FrameworkUrl => Configuration["BackEnd:FrameworkUrl"];
        public static string ServiceUrl => Configuration["BackEnd:ServiceUrl"];

        public const int TokenExpirationTime = 3600;
        public const string Role_SuperAdmin = "SuperAdmin";
        public const string Role_Admin = "Admin";
        public const string Role_Owner = "Owner";
    }

    public static class HttpService
    {
        /// <summary>
        /// Each call makes a new channel to ServiceUrl; nothing here keeps or reuses it.
        /// </summary>
        public static GrpcChannel CreateChannel() => GrpcChannel.ForAddress(Constants.ServiceUrl);
    }
}

namespace RMS.Utility.CONSTANT
{
    public static class APIConstant
    {
        public static string baseUrl => RMS.Utility.Constants.ApiBaseUrl;
    }
}

namespace RMS.Utility.Common
{
    public static class GrpcHelper
    {
        public static GrpcChannel GetFrameworkChannel() => GrpcChannel.ForAddress(RMS.Utility.Constants.FrameworkUrl);
    }
}

namespace RMS.Utility.Models
{
    public static class ApplicationConstants
    {
        public const string Error = "error";
        /// <summary>
        /// Each read gives a new options object with default settings, so changes to one do not
        /// reach the next.
        /// </summary>
        public static GrpcChannelOptions channelOptions => new GrpcChannelOptions();
    }
}
