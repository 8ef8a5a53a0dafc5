/*
 * Serializable record of one truck: name, id, cost, six power values, turbine, shift, RPM and
 * brake settings, upgrade levels, highest levels and ownership flags.
 */
using UnityEngine;
[System.Serializable]
public class TruckInventory
{
    public string _name;
    /// <summary>
    /// GarageContainer maps this id to list index id minus 1.
    /// </summary>
    public int _TruckId;
    public float _MaxBrake;
    public int _cost;
    public int _power1;
    public float _spinupturbine;
    public int _power2;
    public int _power3;
    public int _power4;
    public int _power5;
    public int _power6;
    public float _powerTurbine;
    public float _shift;
    public int _MaxRMP;
    public int _MinRMP;
    public int _Engine;
    public int _Turbo;
    public int _DriveTrain;
    public int _Suspension;
    public int _Control;
    public int highest_Engine;
    public int highest_Turbo;
    public int highest_DriveTrain;
    public int highest_Suspension;
    public int highest_Control;
    public bool _isbuy;
    public bool _isselected;

    /// <summary>
    /// Sets only the name, id, cost and performance values. Upgrade levels, highest levels, _isbuy
    /// and _isselected keep their defaults of 0 and false, so a new truck starts unbought at level
    /// 0. Cost and MaxBrake are the last parameters.
    /// </summary>
    public TruckInventory(string name, int truckId, int power1, int power2, int power3, int power4, int power5, int power6, float powerTurbine,float spinup,float shift,int MaxRMP,int MinRMP,int cost,float MaxBrake)
    {
        _name = name;
        _TruckId = truckId;
        _cost = cost;
        _power1 = power1;
        _power2 = power2;
        _power3 = power3;
        _power4 = power4;
        _power5 = power5;
        _power6 = power6;
        _powerTurbine = powerTurbine;
        _shift = shift;
        _MaxRMP = MaxRMP;
        _MinRMP = MinRMP;
        _MaxBrake = MaxBrake;
        _spinupturbine = spinup;
       
    }
}
