using StandIn;
using UnityEngine;
using Xunit;

namespace Gladiator.Tests
{
    // The wheel is not part of the game's scene: each test builds just the wheel, its body and the
    // renderer of the motion vectors on a reset engine.
    public class WheelTests
    {
        [Fact]
        public void TheArrowKeysSpinTheWheelAndSetTheMotionAmount()
        {
            Rigidbody l_body = BuildWheel(out Renderer l_renderer);

            Input.SetKey(KeyCode.UpArrow, true);
            Host.RunFor(0.2f);
            Input.SetKey(KeyCode.UpArrow, false);
            Assert.Equal(-10f, l_body.angularVelocity.x, 3);
            Assert.Equal(0.1f, l_renderer.material.GetFloat("_MotionAmount"), 3);

            Input.SetKey(KeyCode.DownArrow, true);
            Host.RunFor(0.3f);
            Input.SetKey(KeyCode.DownArrow, false);
            Assert.Equal(5f, l_body.angularVelocity.x, 3);
            Assert.Equal(-0.05f, l_renderer.material.GetFloat("_MotionAmount"), 3);
        }

        /// <summary>A wheel with an acceleration of 1, its body and motion vector renderer, after its first frame.</summary>
        private static Rigidbody BuildWheel(out Renderer p_renderer)
        {
            Host.Reset();
            GameObject l_wheel = new GameObject("Wheel");
            Rigidbody l_body = l_wheel.AddComponent<Rigidbody>();
            p_renderer = l_wheel.AddComponent<Renderer>();
            ExampleWheelController l_controller = l_wheel.AddComponent<ExampleWheelController>();
            l_controller.acceleration = 1f;
            l_controller.motionVectorRenderer = p_renderer;
            Host.Frame();
            return l_body;
        }
    }
}
