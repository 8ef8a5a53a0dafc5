/*
 * Holds static price tables, one array per upgrade kind, read through the class itself. The arrays
 * are public and mutable, so a change made by any caller is seen by every other reader.
 */
using UnityEngine;

public class UpgradeCost {
    public static int[] EnginePrice = new int[]{15000,25000,27500,32500,35000,45000,55000,65000,75000,85000,95000,105000,115000,130000,150000,11};
    public static int[] TurboPrice = new int[] {11000100,45000,50000,55000,60000,70000,85000,100000,125000,180000,11};
    public static int[] DriveTrainPrice = new int[] {20000,35000,50000,65000,75000,90000,105000,135000,155500,170000,185000,195000,200000,11};
    public static int[] SuspensionPrice = new int[] {25000,26500,27500,30000,31000,45000,55000,65000,75000,85000,97500,110000,125000,135000,145000,11};
    public static int[] ControlPrice = new int[] {25000,35000,45000,60000,75000,90000,100000,115000,130000,150000,155000,175000,185000,195000,205000,11};

}
