using UnityEngine;

/// <summary>
/// AdMob component built on ZallalinComponent. The banner flag is cleared when the object is
/// destroyed.
/// </summary>
public class ZallalinAdMob : ZallalinComponent
{
    public string AdMobId = "ca-ap";
    bool isbanneron = false;
    public TextAnchor bannerType = TextAnchor.UpperCenter;

	void OnEnable () {
	}
    void OnDestroy()
    {
        isbanneron = false;
    }

    void Update()
    {
    }

    public override void FreashData()
    {
      
    }
}
