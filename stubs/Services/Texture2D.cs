// Stand-in for Unity's Texture2D screen capture: there is no renderer, so the pixels stay blank; the JPEG
// is written for real by StbImageWriteSharp.
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine {
	public class Texture2D : Object {
		int width, height;
		byte[] pixels;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		public void ReadPixels (Rect source, int destX, int destY) {}

		public void Apply () {}

		public byte[] EncodeToJPG () {
			MemoryStream stream = new MemoryStream();
			new ImageWriter().WriteJpg(pixels, width, height, ColorComponents.RedGreenBlue, stream, 75);
			return stream.ToArray();
		}
	}
}
