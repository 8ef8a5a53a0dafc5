/*
 * Serializable race definition holding id, race name, truck category, display name and text, entry
 * fee, payout, race category, and distance and time goals. The fields are private and only the
 * constructor assigns them. After construction they are reachable only through getters.
 */
using UnityEngine;

[System.Serializable]
public class RaceDescription
{
    [SerializeField]
    string _name;
    [SerializeField]
    int _id;
    [SerializeField]
    RaceName _raceName;
    [SerializeField]
    TruckCategory _truckCategory;
    [SerializeField]
    private string _info;
    [SerializeField]
    private int _entryfee;
    [SerializeField]
    private int _payout;
    [SerializeField]
    private RaceCategory _type;
    [SerializeField]
    private int _Distancegoal;
    [SerializeField]
    private int _Timegoal;

    /// <summary>
    /// _Goal returns the distance goal; the time goal has its own getter, _TimeGoal.
    /// </summary>
    public int _Goal { get { return _Distancegoal; } }
    public int _TimeGoal { get { return _Timegoal; } }
    /// <summary>
    /// The parameter order differs from the field order: name and info come after the truck
    /// category, and the two goals come last.
    /// </summary>
    public RaceDescription(int id, RaceName raceName,TruckCategory truckCategory,string name,string info,int entryFee,int payOut,RaceCategory type,int DistGoal,int TimeGoal)
    {
        _id = id;
        _raceName = raceName;
        _truckCategory = truckCategory;
        _name = name;
        _info = info;
        _entryfee = entryFee;
        _payout = payOut;
        _type = type;
        _Distancegoal = DistGoal;
        _Timegoal = TimeGoal;

    }
    public int ID {
        get
        {
            return _id;
        }
    }
    public string Name
    {
        get
        {
            return _name;
        }
    }
    public RaceName RaceName
    {
        get
        {
            return _raceName;
        }
    }
    /// <summary>
    /// The getter name is plural, but it returns the single category given to the constructor.
    /// </summary>
    public TruckCategory TruckCategories
    {
        get
        {
            return _truckCategory;
        }
    }
    public string Info
    {
        get
        {
            return _info;
        }
    }
    public int EntryFee
    {
        get
        {
            return _entryfee;
        }
    }
    public int Payout
    {
        get
        {
            return _payout;
        }
    }
    public RaceCategory _RaceType
    {
        get
        {
            return _type;
        }
    }
}
