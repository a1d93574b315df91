/*
 * Holds one shared options object whose categorized public methods act on PlayerPrefs, plus
 * attributes that tag properties and methods with a sort priority, display name, numeric range or
 * step. Callers reach it through Current and can subscribe to PropertyChanged, which
 * OnPropertyChanged raises with the name of the changed property.
 */
using System;
using System.ComponentModel;
using UnityEngine;

public delegate void SROptionsPropertyChanged(object sender, string propertyName);

public class SROptions
{
    public event SROptionsPropertyChanged PropertyChanged;

    /// <summary>
    /// These attribute classes only store their constructor arguments; nothing in this class reads
    /// them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class SortAttribute : Attribute
    {
        public readonly int SortPriority;

        public SortAttribute(int priority)
        {
            SortPriority = priority;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class DisplayNameAttribute : Attribute
    {
        public readonly string Name;

        public DisplayNameAttribute(string name)
        {
            Name = name;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NumberRangeAttribute : Attribute
    {
        public readonly double Max;
        public readonly double Min;

        public NumberRangeAttribute(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncrementAttribute : Attribute
    {
        public readonly double Increment;

        public IncrementAttribute(double increment)
        {
            Increment = increment;
        }
    }

    /// <summary>
    /// Created once when the type initializes, so Current always hands back this same instance.
    /// </summary>
    private static readonly SROptions _current = new SROptions();

    public static SROptions Current
    {
        get { return _current; }
    }

    [Category("Utilities")]
    public void ClearPlayerPrefs()
    {
        Debug.Log("Clearing PlayerPrefs");
        // Removes every saved key, including the SavedGems count and the FirstTruckBuy key that
        // TruckShop checks in Start.
        PlayerPrefs.DeleteAll();
    }

    [Category("Cheats")]
    public void AddGems()
    {
        // GetInt yields 0 for a missing key, so on a fresh save this stores 100.
        PlayerPrefs.SetInt("SavedGems",PlayerPrefs.GetInt("SavedGems") + 100);
    }

    public void OnPropertyChanged(string propertyName)
    {
        // With no subscribers the event is null and the call does nothing.
        if (PropertyChanged != null)
        {
            PropertyChanged(this, propertyName);
        }
    }
}
