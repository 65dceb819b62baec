// Stand-in for Unity's WWW: done at once. A local path (plain or file://) is read from disk; an http(s) URL is
// answered in process by AdServer, so nothing leaves the process.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        public readonly string url, text = "", error;
        public readonly byte[] bytes;
        /// <summary>The image's size from its PNG header (other data gives Unity's 8x8 placeholder); null on an error.</summary>
        public readonly Texture2D texture;
        public bool isDone { get { return true; } }

        public WWW(string url)
        {
            this.url = url;
            bool web = url.StartsWith("http://") || url.StartsWith("https://");
            string path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
            if (web) bytes = AdServer.Get(url);
            else if (File.Exists(path)) bytes = File.ReadAllBytes(path);
            if (bytes == null) { error = web ? "404" : "Couldn't open file " + path; return; }
            text = Encoding.UTF8.GetString(bytes);
            bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
            texture = png ? new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)))
                : new Texture2D(8, 8);
        }

        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (texture == null) return;
            tex.width = texture.width;
            tex.height = texture.height;
        }
    }
}
