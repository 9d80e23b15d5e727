// Stand-in for the Facebook SDK (Facebook.Unity): Manager only names the namespace; nothing in it is called.
namespace Facebook.Unity {
	public static class FB { }
}
