using UnityEngine;

/// <summary>
/// The outfit being dressed, as texture names, on the object named Constants.USER_USING. It outlives
/// scene loads, so each step finds the outfit that the step before it saved.
/// </summary>
public class UserUsing : MonoBehaviour {
	public string Mu;
	public string Toc;
	public string Kinh;
	public string Rau;
	public string Ao;
	public string Giay;
	public string VatPham;
	public string Body;
	public string Hand;

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Drops the outfit: every part empty again.
	/// </summary>
	public void Release() {
		Mu = string.Empty;
		Toc = string.Empty;
		Kinh = string.Empty;
		Rau = string.Empty;
		Ao = string.Empty;
		Giay = string.Empty;
		VatPham = string.Empty;
		Body = string.Empty;
		Hand = string.Empty;
	}
}
