// Stand-in for the store that sells the game's products, a billing service that is not rebuilt
// here. It answers unpaid, always. Only a test may switch it to paid, for that test, through the
// internal field that the test assembly alone sees.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

public static class Store {
	internal static bool paid;

	public static void Purchase(string productId, Action<bool> callback) {
		callback(paid);
	}
}
