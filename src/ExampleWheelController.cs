/*
 * Spins a rigidbody wheel about its local x axis from the up and down arrow keys, and passes its
 * spin rate, scaled and clamped, to a shader property on an optional renderer.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
	public float acceleration; // The force put onto the wheel when moving
	public Renderer motionVectorRenderer;

	Rigidbody m_Rigidbody;

	// Grab references
	void Start ()
	{
		m_Rigidbody = GetComponent<Rigidbody>();
		m_Rigidbody.maxAngularVelocity = 100f;
	}

	void Update ()
	{
        if (Input.GetKey(KeyCode.UpArrow))
		{
			m_Rigidbody.AddRelativeTorque(new Vector3(-1f * acceleration, 0, 0), ForceMode.Impulse);
		}
		else if (Input.GetKey(KeyCode.DownArrow))
		{
            m_Rigidbody.AddRelativeTorque(new Vector3(1f * acceleration, 0, 0), ForceMode.Impulse);
        }

		// Dividing by 100 and clamping to ±0.25 saturates at 25 rad/s: -25 gives 0.25. The sign
		// flip makes up-arrow spin, which comes from negative torque, read positive.
		var motionAmount = -m_Rigidbody.angularVelocity.x / 100f;
		if (motionVectorRenderer)
			motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(motionAmount, -.25f, .25f));
    }

    static class Uniforms
    {
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }
}
