/*
 * Checks that MaterialFactory keeps one material per shader name, with a post-processing name and
 * DontSave flags. It also checks that Dispose destroys the kept materials and empties the cache,
 * so Get builds fresh ones afterwards.
 */
using StandIn;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

namespace Gladiator.Tests
{
    // The factory is not part of the game's scene: each test makes its own on a reset engine.
    public class MaterialFactoryTests
    {
        [Fact]
        public void GetGivesOneMaterialPerShader()
        {
            Host.Reset();
            MaterialFactory l_factory = new MaterialFactory();

            Material l_bloom = l_factory.Get("Hidden/Post FX/Bloom");
            Assert.Same(l_bloom, l_factory.Get("Hidden/Post FX/Bloom"));
            Assert.NotSame(l_bloom, l_factory.Get("Hidden/Post FX/Uber Shader"));
            Assert.Equal("PostFX - Bloom", l_bloom.name);
            Assert.Equal(HideFlags.DontSave, l_bloom.hideFlags);
        }

        [Fact]
        public void DisposeDestroysTheMaterialsAndALaterGetMakesANewOne()
        {
            Host.Reset();
            MaterialFactory l_factory = new MaterialFactory();
            Material l_bloom = l_factory.Get("Hidden/Post FX/Bloom");
            Material l_uber = l_factory.Get("Hidden/Post FX/Uber Shader");

            l_factory.Dispose();
            // The null checks run after a frame, so they still hold if the destruction is carried
            // out at the end of the frame, as Unity's Object.Destroy does.
            Host.Frame();
            // Unity's overloaded == reports a destroyed object as null even though the C#
            // reference is still held.
            Assert.True(l_bloom == null);
            Assert.True(l_uber == null);
            Material l_newBloom = l_factory.Get("Hidden/Post FX/Bloom");
            Assert.NotSame(l_bloom, l_newBloom);
            Assert.False(l_newBloom == null);
        }
    }
}
