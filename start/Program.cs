using GladiatorGame.Core;
using GladiatorGame.Manager;
using StandIn;
using System;
using System.Globalization;
using UnityEngine.UI;

/// <summary>
/// The start program plays the host's part: it makes the blank scene's root, puts ObjectList and
/// the owning code on the root's first child, runs the frame loop for a few simulated seconds (the first argument,
/// 3 by default) and prints the text that the active UI shows.
/// </summary>
internal static class Program
{
    private static void Main(string[] p_args)
    {
        float l_seconds = p_args.Length > 0 ? float.Parse(p_args[0], CultureInfo.InvariantCulture) : 3.0f;

        // ObjectList and the managers sit on the root's first child: the code reaches that
        // object's children both from it and as the root's first child's.
        UnityEngine.GameObject l_owner = Host.CreateSceneRoot("Scene").transform.GetChild(0).gameObject;
        l_owner.AddComponent<ObjectList>();
        l_owner.AddComponent<GameOwner>();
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
