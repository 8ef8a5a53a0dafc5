// Stand-in for the vehicle physics package: holders only. No driving is simulated; the host moves
// the truck.
using UnityEngine;

public class CarController : MonoBehaviour
{
    public Engine engine = new Engine();
}

public class Engine
{
    public float[] powerArray = new float[6];
    public Turbine turbine = new Turbine();
}

public class Turbine
{
    public float powerModifier = 1f;
}
