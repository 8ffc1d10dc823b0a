using System.IO;
using UnityEngine;
using System.Collections;
using GameAnalyticsSDK;

namespace Scripts.Social{
	public class SharingService
	{
		MonoBehaviour mb;

		public SharingService (MonoBehaviour mb)
		{
			this.mb = mb;
		}

		public void Share(string messageToShare){
			GameAnalytics.NewDesignEvent("SharingEvent");
			// mb runs the coroutine, so the share stops if mb is destroyed before the frame ends.
			mb.StartCoroutine(TakeScreenshotAndShare(messageToShare));
		}

		private IEnumerator TakeScreenshotAndShare (string messageToShare)
		{
			// Create a storage path for our image
			string path = Application.persistentDataPath + "/MyImage.jpg";
			// The file is opened before the frame wait and written after it; each share overwrites
			// the same path.
			FileStream fs = File.Create(path);

			// Create a texture the size of the screen
			Texture2D tex = new Texture2D(Screen.width, Screen.height);

			// Wait for screen rendering to complete
			yield return new WaitForEndOfFrame();

			// Read from the screen buffer
			tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			tex.Apply();
			byte[] bytes = tex.EncodeToJPG();
			// The texture is destroyed once it is encoded, so each share does not keep a
			// screen-sized texture alive.
			Object.Destroy(tex);
			fs.Write(bytes, 0, bytes.Length);
			fs.Close ();

			// The file is closed before this call, so the shared JPG is complete.
			NativeShare.Share(messageToShare, path, string.Empty, string.Empty);
		}
	}
}
