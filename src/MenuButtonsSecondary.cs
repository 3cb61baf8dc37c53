/*
 * Gives a menu object the same button behaviour as MenuButtons: it turns red on hover and back to
 * white when the pointer leaves. Each click handler quits when isQuit is true; otherwise it loads
 * a scene or opens an external page. Escape quits at any time.
 */
using UnityEngine;

[System.Serializable]
public partial class MenuButtonsSecondary : MonoBehaviour
{
	public virtual void  OnMouseEnter()
	{
		// Needs a Renderer on the same GameObject.
		GetComponent<Renderer>().material.color = Color.red;
	}

	public virtual void  OnMouseExit()
	{
		GetComponent<Renderer>().material.color = Color.white;
	}

	public virtual void  OnMouseUpLoadMainMenu()
	{
		// Each handler depends on isQuit, so the same component can act as either a quit button or
		// a navigation button.
		if (isQuit == true)
		{
			Application.Quit();	
		}
		else
		{		
			Application.LoadLevel("MainMenu");
		}
	}

	public virtual void  OnFacebook()
	{
		if (isQuit == true)
		{
			Application.Quit();	
		}
		else
		{		
			Application.OpenURL("https://social.example/studio-page/");
		}
	}

	public virtual void  OnYoutube()
	{
		if (isQuit == true)
		{
			Application.Quit();	
		}
		else
		{		
			Application.OpenURL("https://video.example/channel/studio-channel");
		}
	}

	public virtual void  OnAndroid()
	{
		if (isQuit == true)
		{
			Application.Quit();	
		}
		else
		{		
			Application.OpenURL("https://store.example/apps/dev?id=studio-developer");
		}
	}

	public virtual void  OnDIACORD()
	{
		if (isQuit == true)
		{
			Application.Quit();	
		}
		else
		{		
			Application.OpenURL("https://chat.example/invite/studio-invite");
		}
	}

	public virtual void  MainFirst()
	{
		if (isQuit == true)
		{
			Application.Quit();	
		}
		else
		{		
			Application.LoadLevel("Main");
		}
	}

	public virtual void  Update()
	{
		// This is polled every frame, so holding Escape quits from any menu state.
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
