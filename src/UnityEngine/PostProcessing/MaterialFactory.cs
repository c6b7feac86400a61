/*
 * Caches one material per shader name. Get builds the material on the first request through
 * Shader.Find, throws if no shader has that name, and returns the cached material afterwards.
 * Dispose destroys every cached material and empties the cache, so a later Get builds fresh ones.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.PostProcessing
{
  public sealed class MaterialFactory : IDisposable
  {
    private Dictionary<string, Material> m_Materials;

    public MaterialFactory()
    {
      this.m_Materials = new Dictionary<string, Material>();
    }

    public Material Get(string shaderName)
    {
      Material material;
      if (!this.m_Materials.TryGetValue(shaderName, out material))
      {
        Shader shader = Shader.Find(shaderName);
        if (shader == null)
          throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));
        // The name keeps only the text after the last slash, so "A/B/C" becomes "PostFX - C".
        // DontSave keeps the material out of saved scenes.
        material = new Material(shader)
        {
          name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
          hideFlags = HideFlags.DontSave
        };
        this.m_Materials.Add(shaderName, material);
      }
      return material;
    }

    public void Dispose()
    {
      Dictionary<string, Material>.Enumerator enumerator = this.m_Materials.GetEnumerator();
      while (enumerator.MoveNext())
      {
        GraphicsUtils.Destroy(enumerator.Current.Value);
      }
      this.m_Materials.Clear();
    }
  }
}
