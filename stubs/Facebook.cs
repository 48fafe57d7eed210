// Stand-in for the Facebook SDK: three scripts name the Facebook.Unity namespace and call nothing in it.
// A namespace reaches another assembly only through a type in it, hence the one empty class.
namespace Facebook.Unity { internal static class FB { } }
