/*
 * Serializable pairing of a system language with a multiplier for the ad interval.
 */
using UnityEngine;

[System.Serializable]
public class NationalShowAdsTimeProfile
{
    public SystemLanguage language;
    public float adIntervalMultiplier;
}
