using UnityEngine;

/// <summary>
/// Swaps the shop background while the first-visit gift message is showing.
/// </summary>
public class shop_BG : MonoBehaviour {

	public GUITexture bg;
	public Texture[] bgtexture; 
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if(Shop_Controller.giftbg)
		{
			bg.texture = bgtexture[0];
		}
		else
		{
			bg.texture = bgtexture[1];
		
		
		}
	
	}
}
