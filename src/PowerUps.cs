/*
 * Keeps game-wide values in static fields, so every reader and writer shares one copy.
 */
using UnityEngine;


[System.Serializable]
public class PowerUps {
    public static int coins,
    PowerArrayElement1,
    PowerArrayElement2,
    PowerArrayElement3,
    PowerArrayElement4,
    PowerArrayElement5,
    PowerArrayElement6,
    TurbinePowerModifier,
    ShiftDuration,
    EngineMaxRPM,
    EngineMinRPM;
}
