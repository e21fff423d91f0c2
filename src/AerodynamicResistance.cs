/*
 * Pushes against the rigidbody's motion each physics step with a force of 0.5 × Cx × Area × air
 * density (read from CarDynamics) × speed squared.
 */
using UnityEngine;

public class AerodynamicResistance : MonoBehaviour
{
		public float Cx = 0.3f,Area = 1.858f;
		public float dragForce;
	
		private Rigidbody body;
		private CarDynamics cardynamics;

		// Use this for initialization
		void Start ()
		{
				body = rigidbody;
				cardynamics = GetComponent<CarDynamics> ();
		}
	
		// Update is called once per frame
		void FixedUpdate ()
		{
				// Near rest (speed of about 0.03 or less) the stored dragForce reads zero.
				if (body.velocity.sqrMagnitude <= 0.001f) {
						dragForce = 0;
				} else {
						dragForce = 0.5f * Cx * Area * cardynamics.airDensity * body.velocity.sqrMagnitude;
				}
		
				body.AddForce (-dragForce * body.velocity.normalized);
		}
}
