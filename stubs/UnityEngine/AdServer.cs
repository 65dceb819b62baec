// Stands in for the game's house-ad and push server: WWW's http(s) requests are answered here, in process.
// It serves one house ad; its links point at http://localhost/ and are answered here too.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

public static class AdServer
{
    public const string AdId = "1", ClickLink = "http://localhost/click.php?ad=1", ImageLink = "http://localhost/banner.png?ad=1",
        AdPage = "market://details?id=com.example.housead";
    /// <summary>The device codes androidpush.php was sent.</summary>
    public static readonly List<string> DeviceCodes = new List<string>();

    /// <summary>The answer to a URL, or null where the server has no such page (404).</summary>
    public static byte[] Get(string url)
    {
        if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri)) return null;
        switch (Path.GetFileName(uri.AbsolutePath))
        {
            case "md.request.php": return Encoding.UTF8.GetBytes(AdId + "-vg-" + ClickLink + "-vg-" + ImageLink);
            case "banner.png": return BlankPng(300, 250);
            case "click.php": return Arg(uri, "givelink") == "1" ? Encoding.UTF8.GetBytes(AdPage) : null;
            case "androidpush.php":
                string code = Arg(uri, "savedevicecode");
                if (code == null) return null;
                DeviceCodes.Add(code);
                Debug.Log("[AdServer] stored device code " + code);
                return Encoding.UTF8.GetBytes("ok");
        }
        return null;
    }

    static string Arg(Uri uri, string key)
    {
        foreach (string pair in uri.Query.TrimStart('?').Split('&'))
            if (pair.StartsWith(key + "=")) return Uri.UnescapeDataString(pair.Substring(key.Length + 1));
        return null;
    }

    /// <summary>A black RGB PNG of that size.</summary>
    static byte[] BlankPng(int width, int height)
    {
        MemoryStream pixels = new MemoryStream(), png = new MemoryStream();
        using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true)) z.Write(new byte[(width * 3 + 1) * height]);
        byte[] header = new byte[13];
        BinaryPrimitives.WriteInt32BigEndian(header, width);
        BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
        header[8] = 8; header[9] = 2;
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        Chunk(png, "IHDR", header);
        Chunk(png, "IDAT", pixels.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    static void Chunk(MemoryStream png, string type, byte[] data)
    {
        byte[] c = new byte[data.Length + 12];
        BinaryPrimitives.WriteInt32BigEndian(c, data.Length);
        Encoding.ASCII.GetBytes(type).CopyTo(c, 4);
        data.CopyTo(c, 8);
        uint crc = 0xFFFFFFFF;
        for (int i = 4; i < c.Length - 4; i++)
        {
            crc ^= c[i];
            for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
        }
        BinaryPrimitives.WriteUInt32BigEndian(c.AsSpan(c.Length - 4), ~crc);
        png.Write(c);
    }
}
