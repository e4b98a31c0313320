// Stand-in for the Adaptify package, which is not served here. The sources only open its
// namespace and call nothing in it.
namespace Adaptify { }
