using UnityEngine;

public class OpenULR : MonoBehaviour {
	public OpenULR(){
		
	}

	/// <summary>
	/// Trims surrounding whitespace before handing the address to Application.OpenURL.
	/// </summary>
	public void OpenURL(string url){
		Application.OpenURL (url.Trim());
	}
}
