// Stand-in back-end storage: the in-memory tables of the stub services, one per stored message type,
// shared so that the dashboard service can count what the other services hold, and how ids and uploads are kept.
using System.Collections.Concurrent;
using Microsoft.AspNetCore.StaticFiles;

namespace RMS.Stubs;

public static class Store
{
    public static ConcurrentDictionary<string, T> Table<T>() => Tables<T>.Items;

    // An id that names no stored record: none given, or the empty Guid the forms post for a new record.
    public static bool IsNone(string id) => string.IsNullOrEmpty(id) || id == Guid.Empty.ToString();

    // An upload kept as a back end keeps it: a data URI of the file's type.
    public static string DataUri(string fileName, string base64)
        => $"data:{(new FileExtensionContentTypeProvider().TryGetContentType(fileName, out var type) ? type : "application/octet-stream")};base64,{base64}";

    private static class Tables<T>
    {
        public static readonly ConcurrentDictionary<string, T> Items = new();
    }
}
