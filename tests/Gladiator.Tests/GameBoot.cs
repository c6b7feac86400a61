using GladiatorGame.Core;
using GladiatorGame.Manager;
using GoogleMobileAds.Api;
using StandIn;
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene per process, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gladiator.Tests
{
    /// <summary>
    /// Boots the blank scene as the start program does: the scene's root with ObjectList and the
    /// owning code, then frames on simulated time.
    /// </summary>
    internal static class GameBoot
    {
        /// <summary>
        /// The persistent data folder of the last boot.
        /// </summary>
        public static string DataPath { get; private set; }

        /// <summary>
        /// Resets the engine, points persistent data at p_dataPath (a new empty folder when null),
        /// boots the game and runs p_seconds of frames. The real scene holds the results panel, the
        /// main menu panel, the shop canvas and the customization canvas closed until the game
        /// opens them; a blank scene has them open, so the boot builds those four closed first.
        /// </summary>
        public static ObjectList Boot(string p_dataPath = null, float p_seconds = 3.0f)
        {
            Host.Reset();
            DataPath = p_dataPath ?? Directory.CreateTempSubdirectory("gladiator").FullName;
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
            // The ad SDK's singleton outlives each boot; the handlers of the MainManagers that
            // earlier tests booted are dropped, as a new process would have none.
            foreach (string l_event in new[] { "OnAdLoaded", "OnAdClosed", "OnAdRewarded" })
            {
                typeof(RewardBasedVideoAd).GetField(l_event, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(RewardBasedVideoAd.Instance, null);
            }

            GameObject l_root = Host.CreateSceneRoot("Scene");
            l_root.transform.GetChild(2).GetChild(22).gameObject.SetActive(false);
            l_root.transform.GetChild(2).GetChild(27).gameObject.SetActive(false);
            l_root.transform.GetChild(3).gameObject.SetActive(false);
            l_root.transform.GetChild(4).gameObject.SetActive(false);
            l_root.AddComponent<ObjectList>();
            l_root.AddComponent<GameOwner>();
            // The first frame runs the owning code's Start. The texture painter's brush container,
            // cursor and base material, the six skin materials and two brush sprites are what the
            // fields point at in the scene; the blank scene leaves those fields empty, so the boot
            // builds them.
            Host.Frame();
            ObjectList.Instance.TexturePainter.brushContainer = new GameObject("BrushContainer");
            ObjectList.Instance.TexturePainter.brushCursor = new GameObject("BrushCursor");
            ObjectList.Instance.TexturePainter.baseMaterial = new Material(Shader.Find("Standard"));
            for (int i = 0; i < 6; i++)
            {
                Material l_skin = new Material(Shader.Find("Standard"));
                l_skin.mainTexture = new Texture2D(4, 4, TextureFormat.RGB24, false);
                ObjectList.Instance.CustomizationManager.m_skinsColorsMaterials.Add(l_skin);
            }
            ObjectList.Instance.CustomizationManager.m_brushTypes.Add(new Sprite());
            ObjectList.Instance.CustomizationManager.m_brushTypes.Add(new Sprite());
            Host.RunFor(p_seconds - 0.02f);
            return ObjectList.Instance;
        }
    }
}
