/*
 * Serializable containers for saved game data. Wrapper classes each hold one list so the list can
 * be serialized as a single object: trucks, wheel GameObject sets, race results and wheel shop
 * entries. RaceResult and WheelInventory expose their public fields through matching get/set
 * properties.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class GameData
{
    public List<TruckInventory> _data;
}
[System.Serializable]
public class WheelsData
{
    public GameObject Front_Left;
    public GameObject Front_Right;
    public GameObject Back_left;
    public GameObject Back_Right;
}
[System.Serializable]
public class WheelsIFO
{
    public List<WheelsData> _wheelData;
}
[System.Serializable]
public class ResultData
{
    public List<RaceResult> _resultdata;
}
[System.Serializable]
public class RaceResult
{
    public string _name;
    public int _raceid;
    public bool _iscomplete;
    public int _finalScore;
    /// <summary>
    /// Sets all four fields; the properties below read and write these same public fields, so both
    /// routes change the same state.
    /// </summary>
    public RaceResult(string name,int raceid,bool iscomplete,int finalScore)
	{
        _name = name;
        _raceid = raceid;
        _iscomplete = iscomplete;
        _finalScore = finalScore;
	}
    public string Name
	{
		get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
	}
    public int RaceID
	{
		get
        {
            return _raceid;
        }
        set
        {
            _raceid = value;
        }
	}
    public bool ISComplete
	{
        get
        {
            return _iscomplete;
        }
        set
        {
            _iscomplete = value;
        }
	}
    public int FinalScore
	{
        get
        {
            return _finalScore;
        }
        set
        {
            _finalScore = value;
        }
	}

}
/// <summary>
/// Holds wheel shop entries, separate from the GameObject sets in WheelsData.
/// </summary>
[System.Serializable]
public class WheelData
{
    public List<WheelInventory> _wheelsdata;
}
[System.Serializable]
public class WheelInventory
{
    public string _name;
    public int _wheelid;
    public bool _isbuy;
    public bool _isselected;
    public int _price;
    /// <summary>
    /// Only name, id and price are set; _isbuy and _isselected default to false, so a new entry
    /// starts unbought and unselected.
    /// </summary>
    public WheelInventory(string name ,int wheelid,int price)
    {
        _name = name;
        _wheelid = wheelid;
        _price = price;
    }
    
	public string Name
	{
		get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
	}

	public int WheelID
	{
		get
		{
            return _wheelid;
		}
        set
        {
            _wheelid = value;
        }
	}
	public bool ISSelected
	{
		get
		{
            return _isselected;
		}set
        {
            _isselected = value;
        }
	}
	public bool ISBUY
	{
        get
        {
            return _isbuy;
        }
        set
		{
            _isbuy = value;
		}
	}
    public int Price
	{
        get
        {
            return _price;
        }
        set
        {
            _price = value;
        }
	}

}
