using UnityEngine;

/// <summary>
/// Plain data record for one promotional banner; as a struct it is copied on assignment.
/// </summary>
public struct AdBannerData
{
    public string BundleID; //game id
    public string Name; //banner name
    public string MarketLink; //banner marketing url
    public string IconURL; //icon url
    public string ImageURL; //image url
    public int AdID; //banner id
    public bool IsFeatured; //banner being featured on this app
    public string Message; //banner message
}
