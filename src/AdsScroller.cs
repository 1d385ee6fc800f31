/*
 * Rotates a list of ads through two poster blocks stacked as siblings. Update counts time against
 * the shown ad's duration, reports it through scrollComplete, pauses counting and tells the front
 * block to wipe. When the wipe ends, MoveToBack loads the next ad into the block now at the back
 * and restarts the count.
 */
using UnityEngine;
using System;

public class AdsScroller : MonoBehaviour
{
    public AdPosterBlock blockA;
    public AdPosterBlock blockB;
    public bool changeAds;
    public float adsMaxDisplay;
    public float deltaTime;
    public bool stopCounting;
    public int currentAdIndex = 0;

    private float nextDuration;
    private AdModel2[] ads;
    private AdType adType;
    private string currentID,nextID;
    private Action<string, string, float> scrollComplete;

    /// <summary>
    /// With three ads, blockA gets ads[0] and blockB gets ads[1], which leaves currentAdIndex at 2
    /// for the next load. ads needs at least one entry.
    /// </summary>
    public void InitializeAds(AdType type, AdModel2[] ads, Action<string, string, float> scrollComplete = null)
    {        
        this.ads = ads;
        this.scrollComplete = scrollComplete;
        this.adType = type;
        currentAdIndex = 0;
        blockA.ChangeBackImage(ads[currentAdIndex]);
        adsMaxDisplay = ads[currentAdIndex].duration;
        currentID = ads[currentAdIndex].adID;
        NextIndex();
        blockB.ChangeBackImage(ads[currentAdIndex]);           
        nextID = ads[currentAdIndex].adID;
        NextIndex();
    }

    void NextIndex()
    {
        currentAdIndex++;
        if (currentAdIndex > ads.Length - 1)
        {
            currentAdIndex = 0;
        }
    }

    // Use this for initialization
    void Start()
    {
        stopCounting = false;
        blockB.Initialize(MoveToBack);
        blockA.Initialize(MoveToBack);
    }
	
    // Update is called once per frame
    void Update()
    {
        if (stopCounting)
            return;

        deltaTime += Time.deltaTime;

        if (deltaTime >= adsMaxDisplay)
        {
            if (scrollComplete != null)
                scrollComplete(currentID, adType.ToString(), adsMaxDisplay);

            deltaTime = 0;
            stopCounting = true;
            ChangeAds();
        }
    }

    public void ChangeAds()
    {
        // Sibling index 1 draws over index 0, so the block there is the one showing, and the
        // hidden block's duration becomes the next display time.
        if (blockB.transform.GetSiblingIndex() == 1)
        {           
            nextDuration = blockA.duration;
            blockB.ChangeAds();
        }
        else
        {      
            nextDuration = blockB.duration;
            blockA.ChangeAds();
        }        
    }

    public void ChangeBackAd()
    {
        if (blockB.transform.GetSiblingIndex() == 0)
        {
            blockB.ChangeBackImage(ads[currentAdIndex]);
        }
        else
        {
            blockA.ChangeBackImage(ads[currentAdIndex]);
        }
        // The queued ad becomes current and the one just loaded is queued. NextIndex wraps to 0
        // after the last ad.
        currentID = nextID;
        nextID = ads[currentAdIndex].adID;
        NextIndex();
    }

    void MoveToBack()
    {
        ChangeBackAd();
        adsMaxDisplay = nextDuration;
        stopCounting = false;        
    }
}
