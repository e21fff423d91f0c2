// Stand-in for the vehicle physics asset the trucks carry (CarDynamics, Drivetrain): plain values, no
// simulation.
using UnityEngine;

public class CarDynamics : MonoBehaviour
{
	public float airDensity = 1.2f;
}

public class Drivetrain : MonoBehaviour
{
	public bool autoReverse = true;
}
