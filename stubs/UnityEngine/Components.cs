// Stand-in of the engine (UnityEngine), not the engine itself: the built-in components and assets
// that the scripts touch. They hold what they are given; nothing is simulated or drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Light : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class MeshRenderer : Component
    {
        public Material sharedMaterial;
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color;

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }

        internal Material()
        {
        }
    }

    /// <summary>
    /// Loads the materials of the resources folder beside the scripts (src/Resources, built into
    /// the library). A material file holds one line, "color: r g b a". Each is loaded once and
    /// shared, as an asset is.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Material> loaded = new Dictionary<string, Material>();

        public static Object Load(string path, Type systemType)
        {
            if (!loaded.TryGetValue(path, out Material material))
            {
                Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Resources/" + path);
                if (stream == null)
                {
                    return null;
                }
                using (StreamReader reader = new StreamReader(stream))
                {
                    float[] rgba = reader.ReadToEnd().Split(':')[1].Split(' ', StringSplitOptions.RemoveEmptyEntries)
                        .Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                    material = new Material { name = path, color = new Color(rgba[0], rgba[1], rgba[2], rgba[3]) };
                }
                loaded[path] = material;
            }
            return material;
        }
    }
}
