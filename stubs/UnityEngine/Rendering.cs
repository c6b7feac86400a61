// Stand-in for UnityEngine's rendering types: Color, Rect, Renderer, SpriteRenderer, Sprite,
// Camera, Canvas, ParticleSystem, Material, Shader, Texture, Texture2D (with ImageConversion's
// PNG methods), TextureFormat and RenderTexture. Nothing is drawn: no art exists and no frame is
// rendered, so render targets hold black. Materials keep their values; textures keep pixels.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    /// <summary>An RGBA colour with components from 0 to 1.</summary>
    public struct Color
    {
        /// <summary>Red component.</summary>
        public float r;
        /// <summary>Green component.</summary>
        public float g;
        /// <summary>Blue component.</summary>
        public float b;
        /// <summary>Alpha component.</summary>
        public float a;

        /// <summary>An opaque colour.</summary>
        public Color(float p_r, float p_g, float p_b) : this(p_r, p_g, p_b, 1f)
        {
        }

        /// <summary>A colour with the given alpha.</summary>
        public Color(float p_r, float p_g, float p_b, float p_a)
        {
            r = p_r;
            g = p_g;
            b = p_b;
            a = p_a;
        }

        /// <summary>Opaque red.</summary>
        public static Color red { get { return new Color(1f, 0f, 0f); } }
        /// <summary>Opaque green.</summary>
        public static Color green { get { return new Color(0f, 1f, 0f); } }
        /// <summary>Opaque blue.</summary>
        public static Color blue { get { return new Color(0f, 0f, 1f); } }
        /// <summary>Opaque white.</summary>
        public static Color white { get { return new Color(1f, 1f, 1f); } }
        /// <summary>Opaque black.</summary>
        public static Color black { get { return new Color(0f, 0f, 0f); } }
        /// <summary>Opaque mid grey.</summary>
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
        /// <summary>Opaque magenta.</summary>
        public static Color magenta { get { return new Color(1f, 0f, 1f); } }

        /// <summary>Equal when the colours differ by less than 1e-5 (as 4-vectors), as in Unity.</summary>
        public static bool operator ==(Color p_lhs, Color p_rhs)
        {
            float t_r = p_lhs.r - p_rhs.r;
            float t_g = p_lhs.g - p_rhs.g;
            float t_b = p_lhs.b - p_rhs.b;
            float t_a = p_lhs.a - p_rhs.a;
            return t_r * t_r + t_g * t_g + t_b * t_b + t_a * t_a < 1e-10f;
        }

        /// <summary>The negation of ==.</summary>
        public static bool operator !=(Color p_lhs, Color p_rhs) => !(p_lhs == p_rhs);
    }

    /// <summary>A rectangle in pixels from its lower-left corner.</summary>
    public struct Rect
    {
        /// <summary>A rectangle at (p_x, p_y) of the given size.</summary>
        public Rect(float p_x, float p_y, float p_width, float p_height)
        {
            x = p_x;
            y = p_y;
            width = p_width;
            height = p_height;
        }

        /// <summary>Left edge.</summary>
        public float x { get; set; }
        /// <summary>Bottom edge.</summary>
        public float y { get; set; }
        /// <summary>Width.</summary>
        public float width { get; set; }
        /// <summary>Height.</summary>
        public float height { get; set; }
    }

    /// <summary>A component that would draw with its material.</summary>
    public class Renderer : Component
    {
        private Material m_material;

        /// <summary>
        /// This renderer's own material, made (with a blank "Standard" shader) on first access and
        /// kept.
        /// </summary>
        public Material material
        {
            get
            {
                if (m_material == null)
                {
                    m_material = new Material(Shader.Find("Standard"));
                }
                return m_material;
            }
        }
    }

    /// <summary>A renderer of a tinted sprite.</summary>
    public class SpriteRenderer : Renderer
    {
        /// <summary>The sprite shown.</summary>
        public Sprite sprite { get; set; }

        /// <summary>The tint; white by default.</summary>
        public Color color { get; set; } = Color.white;
    }

    /// <summary>An image asset (blank: no art exists).</summary>
    public class Sprite : Object
    {
    }

    /// <summary>A camera: its settings, and rays from screen points.</summary>
    public class Camera : Behaviour
    {
        /// <summary>Vertical field of view in degrees; 60 by default.</summary>
        public float fieldOfView { get; set; } = 60f;

        /// <summary>Near clip distance; 0.3 by default.</summary>
        public float nearClipPlane { get; set; } = 0.3f;

        /// <summary>Half the view height in orthographic mode; 5 by default.</summary>
        public float orthographicSize { get; set; } = 5f;

        /// <summary>
        /// The ray through a screen point. There is no screen, so every point gives the ray from the
        /// camera's position along its forward axis.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p_position) => new Ray(transform.position, transform.forward);
    }

    /// <summary>The root of a UI tree (nothing is drawn).</summary>
    public class Canvas : Behaviour
    {
    }

    /// <summary>A particle effect: only whether it was played.</summary>
    public class ParticleSystem : Component
    {
        /// <summary>True once Play was called (no particle is simulated).</summary>
        public bool isPlaying { get; private set; }

        /// <summary>Starts the effect.</summary>
        public void Play() => isPlaying = true;
    }

    /// <summary>A named shader with no code (missing art).</summary>
    public class Shader : Object
    {
        private static readonly Dictionary<string, int> m_propertyIDs = new Dictionary<string, int>();

        /// <summary>A blank shader of that name.</summary>
        public static Shader Find(string p_name) => new Shader { name = p_name };

        /// <summary>A stable id per property name: the same name always gives the same id.</summary>
        public static int PropertyToID(string p_name)
        {
            int t_id;
            if (!m_propertyIDs.TryGetValue(p_name, out t_id))
            {
                t_id = m_propertyIDs.Count + 1;
                m_propertyIDs.Add(p_name, t_id);
            }
            return t_id;
        }
    }

    /// <summary>A shader with its float values and main texture.</summary>
    public class Material : Object
    {
        private readonly Dictionary<int, float> m_floats = new Dictionary<int, float>();

        /// <summary>A material using p_shader.</summary>
        public Material(Shader p_shader) => shader = p_shader;

        /// <summary>The shader used.</summary>
        public Shader shader { get; set; }

        /// <summary>The main texture.</summary>
        public Texture mainTexture { get; set; }

        /// <summary>Sets a float property by id.</summary>
        public void SetFloat(int p_nameID, float p_value) => m_floats[p_nameID] = p_value;

        /// <summary>Sets a float property by name.</summary>
        public void SetFloat(string p_name, float p_value) => SetFloat(Shader.PropertyToID(p_name), p_value);

        /// <summary>A float property by id; 0 if never set.</summary>
        public float GetFloat(int p_nameID)
        {
            float t_value;
            m_floats.TryGetValue(p_nameID, out t_value);
            return t_value;
        }

        /// <summary>A float property by name; 0 if never set.</summary>
        public float GetFloat(string p_name) => GetFloat(Shader.PropertyToID(p_name));
    }

    /// <summary>An image and its size.</summary>
    public class Texture : Object
    {
        /// <summary>Width in pixels.</summary>
        public int width { get; protected set; }

        /// <summary>Height in pixels.</summary>
        public int height { get; protected set; }
    }

    /// <summary>Pixel formats: the one the game asks for.</summary>
    public enum TextureFormat
    {
        /// <summary>8-bit red, green and blue, no alpha.</summary>
        RGB24 = 3
    }

    /// <summary>An RGB24 image whose pixels are kept in memory.</summary>
    public class Texture2D : Texture
    {
        /// <summary>The pixels: 3 bytes (red, green, blue) each, top row first as in a PNG.</summary>
        internal byte[] m_data;

        /// <summary>A blank (black) texture of the given size; the format is RGB24 and mip maps do not exist.</summary>
        public Texture2D(int p_width, int p_height, TextureFormat p_format, bool p_mipChain)
        {
            Replace(p_width, p_height, new byte[p_width * p_height * 3]);
        }

        /// <summary>Would upload the pixels to the graphics card; there is none, so it does nothing.</summary>
        public void Apply()
        {
        }

        /// <summary>
        /// Copies p_source from the active render target to (p_destX, p_destY), y counted from the
        /// bottom. Nothing is ever rendered, so the render texture (or the screen) holds black: the
        /// area becomes black. Pixels past this texture's edges are skipped.
        /// </summary>
        public void ReadPixels(Rect p_source, int p_destX, int p_destY)
        {
            int t_right = Math.Min(width, p_destX + (int)p_source.width);
            for (int t_y = p_destY; t_y < Math.Min(height, p_destY + (int)p_source.height); t_y++)
            {
                Array.Clear(m_data, ((height - 1 - t_y) * width + p_destX) * 3, (t_right - p_destX) * 3);
            }
        }

        /// <summary>Sets the size and the pixels.</summary>
        internal void Replace(int p_width, int p_height, byte[] p_data)
        {
            width = p_width;
            height = p_height;
            m_data = p_data;
        }
    }

    /// <summary>
    /// Texture2D to and from PNG (RGB, no alpha, as RGB24), through StbImageWriteSharp and
    /// StbImageSharp.
    /// </summary>
    public static class ImageConversion
    {
        /// <summary>The texture's pixels as a PNG file.</summary>
        public static byte[] EncodeToPNG(this Texture2D p_texture)
        {
            using (MemoryStream t_stream = new MemoryStream())
            {
                new ImageWriter().WritePng(p_texture.m_data, p_texture.width, p_texture.height,
                    StbImageWriteSharp.ColorComponents.RedGreenBlue, t_stream);
                return t_stream.ToArray();
            }
        }

        /// <summary>
        /// Replaces the texture with the image in p_data, resizing it to the image. False, leaving the
        /// texture as it was, when the data is not an image.
        /// </summary>
        public static bool LoadImage(this Texture2D p_texture, byte[] p_data)
        {
            ImageResult t_image;
            try
            {
                t_image = ImageResult.FromMemory(p_data, StbImageSharp.ColorComponents.RedGreenBlue);
            }
            catch (Exception)
            {
                return false;
            }
            p_texture.Replace(t_image.Width, t_image.Height, t_image.Data);
            return true;
        }
    }

    /// <summary>A render target of a given size. Nothing is rendered into it, so it holds black.</summary>
    public class RenderTexture : Texture
    {
        /// <summary>A render target of the given size; the depth buffer does not matter here.</summary>
        public RenderTexture(int p_width, int p_height, int p_depth)
        {
            width = p_width;
            height = p_height;
        }

        /// <summary>The render target that ReadPixels reads; null means the screen.</summary>
        public static RenderTexture active { get; set; }
    }
}
