using GladiatorGame.Core;
using GladiatorGame.Manager;
using StandIn;
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start program plays the host's part: it makes the blank scene's root, puts ObjectList and
/// the owning code on the root's first child, gives the scene's art its blank placeholders, runs
/// the frame loop for a few simulated seconds (the first argument, 3 by default) and prints the
/// text that the active UI shows.
/// </summary>
public static class Program
{
    private static void Main(string[] p_args)
    {
        float l_seconds = p_args.Length > 0 ? float.Parse(p_args[0], CultureInfo.InvariantCulture) : 3.0f;

        // ObjectList and the managers sit on the root's first child: the code reaches that
        // object's children both from it and as the root's first child's.
        GameObject l_owner = Host.CreateSceneRoot("Scene").transform.GetChild(0).gameObject;
        l_owner.AddComponent<ObjectList>();
        l_owner.AddComponent<GameOwner>();
        Host.Frame();
        PlaceholderArt(ObjectList.Instance);
        Host.RunFor(l_seconds - 0.02f);

        foreach (Text l_text in Host.Components<Text>())
        {
            if (!string.IsNullOrEmpty(l_text.text))
            {
                Console.WriteLine(l_text.text);
            }
        }
    }

    /// <summary>
    /// Blank placeholders for the art that the scene's fields point at: the texture painter's
    /// brush container, cursor, base material, scene camera, canvas camera and 8x8 canvas texture,
    /// the six skin materials and two brush sprites.
    /// No art exists and the blank scene leaves those fields empty. Given after the first frame,
    /// which runs the owning code's Start, and before the save loads.
    /// </summary>
    public static void PlaceholderArt(ObjectList p_list)
    {
        p_list.TexturePainter.brushContainer = new GameObject("BrushContainer");
        p_list.TexturePainter.brushCursor = new GameObject("BrushCursor");
        p_list.TexturePainter.baseMaterial = new Material(Shader.Find("Standard"));
        p_list.TexturePainter.sceneCamera = new GameObject("SceneCamera").AddComponent<Camera>();
        p_list.TexturePainter.canvasCam = new GameObject("CanvasCamera").AddComponent<Camera>();
        p_list.TexturePainter.canvasTexture = new RenderTexture(8, 8, 24);
        for (int i = 0; i < 6; i++)
        {
            Material l_skin = new Material(Shader.Find("Standard"));
            l_skin.mainTexture = new Texture2D(4, 4, TextureFormat.RGB24, false);
            p_list.CustomizationManager.m_skinsColorsMaterials.Add(l_skin);
        }
        p_list.CustomizationManager.m_brushTypes.Add(new Sprite());
        p_list.CustomizationManager.m_brushTypes.Add(new Sprite());
    }
}
