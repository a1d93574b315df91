/*
 * Holds twenty-two public static integer tables, one per part, read by index without creating an
 * instance. Each table has six entries and ends with 0. The fields are not readonly, so any code
 * can change an entry for the whole program.
 */
using UnityEngine;

public class UpgradeCost {

    /// <summary>
    /// Indexes 0 through 5 are valid: ManifoldLevel[1] gives 2500 and ManifoldLevel[5] gives 0,
    /// while index 6 throws IndexOutOfRangeException.
    /// </summary>
    public  static int[] ManifoldLevel = new int[] { 1500, 2500, 2750,3250,3500,0 };
    public  static int[]PipingLevel = new int[] { 2500,2750, 3500, 4000, 4100, 0 };
    public  static int[]PistonsLevel = new int[] { 2500, 2750, 2850, 2900, 3000,0 };
    public  static int[]RodLevel = new int[] { 2500, 2750, 2850, 2900, 3000,0 };
    public  static int[] HeadLevel = new int[] { 2500, 2500,2700, 2750,2850,0 };
    public  static int[] CamLevel = new int[] { 2500,2750, 2850, 2900, 3000,0 };
    public  static int[] TurboLevel = new int[] { 11000100, 4500, 5000, 5500, 6000,0 };
    public  static int[] InterCoolerLevel = new int[] { 2500, 2750, 3000, 3250, 3500,0 };
    public  static int[] EGR = new int[] {  1500, 2000, 2250, 2500, 2750,0 };
    public  static int[] InjectorsLevel = new int[] { 1500, 1750, 2000, 2250, 3000,0 };
    public  static int[] PumpLevel = new int[] { 1500, 1750, 2000, 2250, 2400,0 };
    /// <summary>
    /// The first two entries are equal, so index 0 and index 1 both yield 1000.
    /// </summary>
    public  static int[] WaterLevel = new int[] {  1000,1000, 1250, 1500, 1750,0 };
    public  static int[] GtLevel = new int[] { 1500, 1850, 2250, 2500, 2750,0 };
    public  static int[] BDXTunerLevel = new int[] { 2500, 2750, 3000, 3250, 3450,0 };
    /// <summary>
    /// Indexes 1 and 2 both yield 1600.
    /// </summary>
    public  static int[] AxlesLevel = new int[] { 1500, 1600, 1600, 1700, 1800,0 };
    public  static int[] RearLevel = new int[] { 1000, 1250, 1300, 1500, 2000,0 };
    public  static int[] ConverterLevel = new int[] { 2500, 2750, 3000, 3250, 3500,0 };
    public  static int[] BilletLevel = new int[] { 1500, 1750, 2000, 2250, 2500,0 };
    public  static int[] ValveBodyLevel = new int[] { 1000, 1100, 1300, 1400, 1500,0 };
    public  static int[] TransmissionLevel = new int[] { 2500, 2650, 2750, 3100, 3200,0 };
    public  static int[] TranctionBarLevel = new int[] { 2500,2650, 2750, 3000, 3100,0 };
    public  static int[] SolidLevel = new int[] { 1500, 1600, 1700, 1800, 2000,0 };
}
