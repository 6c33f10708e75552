// Stand-in for Boo.Lang's RuntimeServices: the Boo.Lang package is not served here.
// Only op_Addition, which src/TrainScript2.cs calls for its score text.
namespace Boo.Lang.Runtime {

	public static class RuntimeServices {

		public static string op_Addition (string lhs, string rhs) {
			return lhs + rhs;
		}
	}
}
