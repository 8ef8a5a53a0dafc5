/*
 * Serializable career race records. CareerList wraps a list of CareerDesciption entries so the
 * whole set can be serialized as one object. Each entry keeps its id, mode, race number, entry
 * fee, award, goal, race name, category and completion flag in serialized fields. The constructor
 * sets these values and the getters read them; Completed is the only property with a setter.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class CareerList
{
    public List<CareerDesciption> _careerdata;
}
[System.Serializable]
public class CareerDesciption
{
    [SerializeField]
    private string _careerName;
    [SerializeField]
    public int _careerID;
    [SerializeField]
    CareerMode _careerMode;
    [SerializeField]
    private int _CareerRaceNumber;
    [SerializeField]
    private int _entryfee,_award,_goal;
    [SerializeField]
    private string _CareerRaceName;
    /// <summary>
    /// The constructor does not set this, so a newly constructed entry starts not completed.
    /// </summary>
    [SerializeField]
    private bool _iscompleted;
    [SerializeField]
    private RaceCategory _type;
    public CareerDesciption(int careerID,CareerMode careerMode,int RaceNumber,int entryfee,int award,int goal,string CarRaceName,RaceCategory type)
    {   _careerID = careerID;
        // Joins the id's digits and the mode's enum name with no separator, e.g. id 3 and mode
        // member M give "3M".
        _careerName = careerID + careerMode.ToString();
        _careerMode = careerMode;
        _CareerRaceNumber = RaceNumber;
        _entryfee = entryfee;
        _award = award;
        _goal = goal;
        _CareerRaceName = CarRaceName;
        _type = type;
    }
    public int CarrerID
    {
        get
        {
            return _careerID;

        }
    }
   
    public string CareerName
    {
        get
        {
            return _careerName;
        }
    }
    public CareerMode CareerMode
    {
        get
        {
            return _careerMode;
        }
    }
    /// <summary>
    /// Returns the race number passed to the constructor as RaceNumber.
    /// </summary>
    public int PullRaceNumber
    {
        get
        {
            return _CareerRaceNumber;
        }
    }
    public int Entryfee
    {
        get
        {
            return _entryfee;
        }
    }
    public int Award
    {
        get
        {
            return _award;
        }
    }
    public int Goal
    {
        get
        {
            return _goal;
        }
    }
    public string CareerRaceName {
        get
        {
            return _CareerRaceName;
        }
            }
    public bool Completed
    {
        get
        {
            return _iscompleted;
        }
        set
        {
            _iscompleted = value;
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
