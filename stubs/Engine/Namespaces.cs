// Stand-in for libraries the code only imports with `using` (AppDll3, SysUtils, Mono.Data.SqliteClient).
namespace AppDll3 { internal static class NamespaceMarker {} }
namespace SysUtils { internal static class NamespaceMarker {} }
namespace Mono.Data.SqliteClient { internal static class NamespaceMarker {} }
