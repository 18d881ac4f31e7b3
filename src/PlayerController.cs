/*
 * Keeps one UITexture for each part and changes what each one shows: every Thay method sets that
 * part's mainTexture, so the fields must be wired before any call, as Scenes.Character does.
 */
using UnityEngine;

/// <summary>
/// A character: one texture a part, and the lock badge that the selection grid shows or hides.
/// </summary>
public class PlayerController : MonoBehaviour {
	public UITexture mu;
	public UITexture toc;
	public UITexture kinh;
	public UITexture rau;
	public UITexture ao;
	public UITexture giay;
	public UITexture vatpham;
	public UITexture body;
	public UITexture hand;
	/// <summary>
	/// Host marks a grid cell that holds this character with * while this badge's object is active.
	/// </summary>
	public UITexture lock_item;

	/// <summary>
	/// Passing null empties the part, and Host then prints - for it.
	/// </summary>
	public void ThayMu(Texture texture) {
		mu.mainTexture = texture;
	}

	public void ThayToc(Texture texture) {
		toc.mainTexture = texture;
	}

	public void ThayKinh(Texture texture) {
		kinh.mainTexture = texture;
	}

	public void ThayRau(Texture texture) {
		rau.mainTexture = texture;
	}

	public void ThayAo(Texture texture) {
		ao.mainTexture = texture;
	}

	public void ThayGiay(Texture texture) {
		giay.mainTexture = texture;
	}

	public void ThayVatPham(Texture texture) {
		vatpham.mainTexture = texture;
	}

	public void ThayBody(Texture texture) {
		body.mainTexture = texture;
	}

	public void ThayHand(Texture texture) {
		hand.mainTexture = texture;
	}
}
