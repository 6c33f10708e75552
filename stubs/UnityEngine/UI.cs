// Stand-in for Unity's UnityEngine.UI: two scripts name the namespace in a using line and call
// nothing in it.
namespace UnityEngine.UI {

	static class Namespace {
	}
}
