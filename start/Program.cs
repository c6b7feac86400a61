using GladiatorGame.Core;
using GladiatorGame.Manager;
using StandIn;
using System;
using System.Globalization;
using UnityEngine.UI;

/// <summary>
/// The start program plays the host's part: it makes the blank scene's root, puts ObjectList and
/// the owning code on it, runs the frame loop for a few simulated seconds (the first argument,
/// 3 by default) and prints the text that the active UI shows.
/// </summary>
internal static class Program
{
    private static void Main(string[] p_args)
    {
        float l_seconds = p_args.Length > 0 ? float.Parse(p_args[0], CultureInfo.InvariantCulture) : 3.0f;

        UnityEngine.GameObject l_root = Host.CreateSceneRoot("Scene");
        l_root.AddComponent<ObjectList>();
        l_root.AddComponent<GameOwner>();
        Host.RunFor(l_seconds);

        foreach (Text l_text in Host.Components<Text>())
        {
            if (!string.IsNullOrEmpty(l_text.text))
            {
                Console.WriteLine(l_text.text);
            }
        }
    }
}
