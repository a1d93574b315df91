/*
 * Holds only static integers, shared across the whole program and zero until other code assigns
 * them; Unity's serializer does not save static fields.
 */
using UnityEngine;
[System.Serializable]
public class PowerUps
{
    public static int coins;
    public static int PowerArrayElement1;
    public static int PowerArrayElement2;
    public static int PowerArrayElement3;
    public static int PowerArrayElement4;
    public static int PowerArrayElement5;
    public static int PowerArrayElement6;
    public static int TurbinePowerModifier;
    public static int ShiftDuration;
    public static int EngineMaxRPM;
    public static int EngineMinRPM;
    
}
