/*
 * Serializable record of an IP address's country, region, city, postal code, time zone,
 * coordinates and metro code.
 */
using UnityEngine;

[System.Serializable]
public class Location
{
    public string ip;
    public string country_code;
    public string country_name;
    public string region_code;
    public string region_name;
    public string city;
    public string zip_code;
    public string time_zone;
    public double latitude;
    public double longitude;
    public int metro_code;
}
