using System;
using System.Buffers.Binary;
using System.IO;

// Stand-in for the engine's Resources: loads a PNG under the resources folder beside the program
// as a Texture2D of its size, or gives null where there is no such file.
namespace UnityEngine
{
    public static class Resources
    {
        public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            string file = Path.Combine(folder, path + ".png");
            if (!File.Exists(file))
            {
                return null;
            }
            // A PNG's header chunk holds the width and height as big-endian ints at bytes 16 and 20.
            byte[] png = File.ReadAllBytes(file);
            return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
        }
    }
}
