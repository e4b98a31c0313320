// Stand-in for the Aardvark.Base package, which is not served here. The sources only open its
// namespace and call nothing in it.
namespace Aardvark.Base { }
