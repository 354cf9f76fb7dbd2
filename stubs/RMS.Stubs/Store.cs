// Stand-in back-end storage: the in-memory tables of the stub services, one per stored message type,
// shared so that the dashboard service can count what the other services hold.
using System.Collections.Concurrent;

namespace RMS.Stubs;

public static class Store
{
    public static ConcurrentDictionary<string, T> Table<T>() => Tables<T>.Items;

    // An id that names no stored record: none given, or the empty Guid the forms post for a new record.
    public static bool IsNone(string id) => string.IsNullOrEmpty(id) || id == Guid.Empty.ToString();

    private static class Tables<T>
    {
        public static readonly ConcurrentDictionary<string, T> Items = new();
    }
}
