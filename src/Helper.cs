using UnityEngine;

/// <summary>
/// Texture names and the Resources paths of the full-size textures that a character wears, one
/// folder a part. An empty name gives the folder alone, which loads no texture, so an empty slot
/// stays empty.
/// </summary>
public static class Helper {
	/// <summary>
	/// The texture's name, and an empty name for no texture.
	/// </summary>
	public static string TryGetName(this Texture texture) {
		return texture == null ? string.Empty : texture.name;
	}

	public static string GetPathOfMu(string name) {
		return "Textures/Items/Mu/" + name;
	}

	public static string GetPathOfToc(string name) {
		return "Textures/Items/Toc/" + name;
	}

	public static string GetPathOfKinh(string name) {
		return "Textures/Items/Kinh/" + name;
	}

	public static string GetPathOfRau(string name) {
		return "Textures/Items/Rau/" + name;
	}

	public static string GetPathOfAo(string name) {
		return "Textures/Items/Ao/" + name;
	}

	public static string GetPathOfGiay(string name) {
		return "Textures/Items/Giay/" + name;
	}

	public static string GetPathOfVatPham(string name) {
		return "Textures/Items/VatPham/" + name;
	}

	public static string GetPathOfBody(string name) {
		return "Textures/Items/Body/" + name;
	}

	public static string GetPathOfHand(string name) {
		return "Textures/Items/Hand/" + name;
	}
}
