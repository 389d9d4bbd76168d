// Stand-in for Unity's rendering and asset types: Renderer, MeshRenderer, Material, Shader,
// Texture, Texture2D, Resources, Light, Collider, Camera and GUITexture. Nothing is drawn; the
// state that a renderer would draw from is kept.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] shared = new Material[0];
        private readonly List<Material> owned = new List<Material>();

        public bool enabled = true;

        public Material sharedMaterial
        {
            get { return shared.Length == 0 ? null : shared[0]; }
            set
            {
                if (shared.Length == 0)
                    shared = new Material[1];
                shared[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = (Material[])value.Clone(); }
        }

        /// <summary>On first use, this renderer's own copy of its shared material.</summary>
        public Material material
        {
            get { return shared.Length == 0 ? null : Instance(0); }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < shared.Length; i++)
                    Instance(i);
                return (Material[])shared.Clone();
            }
            set { sharedMaterials = value; }
        }

        Material Instance(int i)
        {
            Material m = shared[i];
            if (m != null && !owned.Contains(m))
            {
                m = new Material(m);
                m.name += " (Instance)";
                owned.Add(m);
                shared[i] = m;
            }
            return m;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Shader shader;
        public Texture mainTexture;

        internal Material()
        {
        }

        /// <summary>
        /// Copies only name, color, shader and mainTexture, whereas Unity's copy constructor copies
        /// every property of the source.
        /// </summary>
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            shader = source.shader;
            mainTexture = source.mainTexture;
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            Shader s;
            // An unknown name yields a new Shader of that name in this stub, whereas Unity's
            // Shader.Find returns null.
            if (!shaders.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                shaders[name] = s;
            }
            return s;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// The asset in Resources/PATH.png, .mat, .wav or .ogg beside the program, named after its
        /// file; the same object on each call, or null when there is no such file.
        /// </summary>
        public static Object Load(string path)
        {
            Object asset;
            if (loaded.TryGetValue(path, out asset))
                return asset;
            string root = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            // Only .png, .mat, .wav and .ogg files beside the program are found here, whereas
            // Unity loads any asset type from the project's Resources folders.
            if (File.Exists(root + ".png"))
                asset = new Texture2D();
            else if (File.Exists(root + ".mat"))
                asset = new Material();
            else if (File.Exists(root + ".wav") || File.Exists(root + ".ogg"))
                asset = new AudioClip();
            else
                return null;
            asset.name = Path.GetFileName(path);
            loaded[path] = asset;
            return asset;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Camera : Behaviour
    {
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }
}
