using UnityEngine;

public class ItemController : MonoBehaviour
{
	/// <summary>
	/// Lock overlay that the grids show or hide for each item.
	/// </summary>
	public UITexture lock_item;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
