/*
 * Binds the garage tuning sliders to the tuning values held on TruckShop.Instance. OnEnable copies
 * the stored damper, shift, RPM and final-gear values into the sliders and their labels. Each
 * slider's change handler refreshes its own label and then calls SaveValue. SaveValue writes every
 * slider back to TruckShop at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GarageController : MonoBehaviour
{
    public float TruckHeight;
    public int TruckDamper;
    int TruckId;
    public Slider DamperSlider, ShiftUpSlider, ShiftDurationSlider, MaxRpmSlider, MinRpmSlider, FinalGearSlidre;
    float slidervalue;
    public Text value,MaxValue,MinValue, ShiftUpValue,ShiftDurValue,FinalGearValue;
    public GameObject[] Truck;
    GameData Truck_data;
    public Text PartName;
 
    private void OnEnable()
    {
        // TruckId indexes Truck directly, so it must be a valid zero-based index. The log below
        // also needs that truck to have a parent with at least one child, or it throws.
        TruckId = TruckShop.Instance.SelectedTruckID;
        TruckDamper = TruckShop.Instance.Damp;
        Debug.Log(TruckId);
        Debug.Log(TruckDamper);
        DamperSlider.value = TruckDamper;
        value.text = DamperSlider.value.ToString();

        Debug.Log(Truck[TruckId].name);
        Debug.Log(Truck[TruckId].transform.parent.transform.GetChild(0).transform.name);

        Debug.Log(DamperSlider.value.ToString());
        ShiftUpSlider.value = TruckShop.Instance.ShiftUpRpm;
        MinRpmSlider.value = TruckShop.Instance.MinimumRPM;
        MaxRpmSlider.value = TruckShop.Instance.MaxRPM;
        FinalGearSlidre.value = TruckShop.Instance.FinalGear;
        ShiftDurationSlider.value = TruckShop.Instance.Shift;
        // "0000" rounds to a whole number and pads to four digits, e.g. 850.4 shows "0850"; "0.0"
        // keeps one decimal, so 3.46 shows "3.5".
        ShiftUpValue.text=ShiftUpSlider.value.ToString("0000");
        MaxValue.text = MaxRpmSlider.value.ToString("0000");
        MinValue.text = MinRpmSlider.value.ToString("000");
        FinalGearValue.text = FinalGearSlidre.value.ToString("0.0");
        ShiftDurValue.text = ShiftDurationSlider.value.ToString("0.0");

    }
    public void MinimumRPMChange()
    {
        MinValue.text = MinRpmSlider.value.ToString("000");
        SaveValue();
    }
    public void MaximumRPMChange()
    {
        MaxValue.text = MaxRpmSlider.value.ToString("0000");
        SaveValue();
    }
    public void FinalGearChange()
    {
        FinalGearValue.text = FinalGearSlidre.value.ToString("0.0");
        SaveValue();
    }
    public void ShiftDurChange()
    {
        ShiftDurValue.text = ShiftDurationSlider.value.ToString("0.0");
        SaveValue();
    }
    public void ShiftUpChange()
    {
        ShiftUpValue.text = ShiftUpSlider.value.ToString("0000");
        SaveValue();
    }
  
    public void DampValueChange()
    {
        value.text=DamperSlider.value.ToString();
        SaveValue();
    }
    /// <summary>
    /// Writes all six sliders, not only the one that changed. The casts truncate damper and RPM
    /// values, e.g. 1799.9 becomes 1799. Shift-up, final gear and shift duration are stored as
    /// floats.
    /// </summary>
    public void SaveValue()
    {
        TruckShop.Instance.Damp = (int)DamperSlider.value;
        TruckShop.Instance.ShiftUpRpm = ShiftUpSlider.value;
        TruckShop.Instance.MinimumRPM = (int)MinRpmSlider.value;
        TruckShop.Instance.MaxRPM = (int)MaxRpmSlider.value;
        TruckShop.Instance.FinalGear = FinalGearSlidre.value;
        TruckShop.Instance.Shift = ShiftDurationSlider.value;
    }
 
}
