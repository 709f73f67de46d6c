// Stand-in for Unity's WWW (UnityEngine): fetches http:// and file:// URLs for real on a background task.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient();

		byte[] data = new byte[0];
		string failure;
		volatile bool done;
		Texture2D image;

		public WWW(string url)
		{
			Task.Run(() => fetch(url));
		}

		async Task fetch(string url)
		{
			try {
				var uri = new Uri(url);
				if (uri.IsFile) data = File.ReadAllBytes(uri.LocalPath);
				else {
					using (HttpResponseMessage response = await client.GetAsync(uri)) {
						if (response.IsSuccessStatusCode) data = await response.Content.ReadAsByteArrayAsync();
						else failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e) {
				failure = e.Message;
			}
			done = true;
		}

		public bool isDone { get { return done; } }
		public string error { get { return done ? failure : null; } }
		byte[] bytes { get { return done ? data : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				if (image == null) {
					// Only the header's size is read here; Unity decodes the pixels.
					int[] size = imageSize(bytes);
					image = new Texture2D(size[0], size[1]);
				}
				return image;
			}
		}

		public override bool keepWaiting { get { return !done; } }

		// Width and height from a PNG, JPEG or GIF header; otherwise Unity's 8x8 placeholder.
		static int[] imageSize(byte[] b)
		{
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
				return new[] { bigEndian(b, 16, 4), bigEndian(b, 20, 4) };
			if (b.Length >= 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F')
				return new[] { b[6] | b[7] << 8, b[8] | b[9] << 8 };
			if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8) {
				int i = 2;
				while (i + 9 < b.Length && b[i] == 0xFF) {
					int marker = b[i + 1];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
						return new[] { bigEndian(b, i + 7, 2), bigEndian(b, i + 5, 2) };
					i += 2 + bigEndian(b, i + 2, 2);
				}
			}
			return new[] { 8, 8 };
		}

		static int bigEndian(byte[] b, int offset, int count)
		{
			int v = 0;
			for (int i = 0; i < count; i++) v = v << 8 | b[offset + i];
			return v;
		}
	}
}
