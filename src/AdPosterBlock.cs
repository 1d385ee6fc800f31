/*
 * Shows a block of ad images and wipes them away on request. A controller loads the images with
 * ChangeBackImage, registers a callback with Initialize, then calls ChangeAds. After that, each
 * Update lowers every image's vertical fill until it reaches zero. OnTweenComplete then moves the
 * block behind its siblings, refills the images and fires the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AdPosterBlock : MonoBehaviour
{
    enum ScrollStatus
    {
        waiting,
        scrolling
    }

    public Image[] ads;
    private Action OnChangeAdComplete;
    private TweenFlow flow, flowShow;
    public string currentID;
    public float duration;

    ScrollStatus status;
    // Use this for initialization
    public void Start()
    {
        status = ScrollStatus.waiting;
    }
	
    // Update is called once per frame
    void Update()
    {
        if (status == ScrollStatus.waiting)
            return;

        ChangeAds2();
    }

    /// <summary>
    /// At 0.3 fill per second, an image goes from full to empty in about 3.3 seconds, and reaching
    /// zero completes the wipe.
    /// </summary>
    public void ChangeAds2()
    {
        for (int i = 0; i < ads.Length; i++)
        {
            Image ad = ads[i];

            ad.fillAmount = Mathf.MoveTowards(ad.fillAmount, 0, 0.3f * Time.deltaTime);
            if (ad.fillAmount <= 0)
            {
                ad.fillAmount = 0;
                OnTweenComplete();
            }
        }
    }

    public void ChangeBackImage(AdModel2 admodel)
    {
        duration = admodel.duration;
        // Single shows sprites[0] on every image. Sequence cycles through the sprites, so three
        // images with two sprites get sprites 0, 1, 0. Any other display type only updates
        // duration.
        if (admodel.displayType == AdDisplayType.single)
        {
            for (int i = 0; i < ads.Length; i++)
            {
                Image ad = ads[i];
                ad.sprite = admodel.sprites[0];
                ad.type = Image.Type.Filled;
                ad.fillMethod = Image.FillMethod.Vertical;
                ad.fillOrigin = (int)Image.OriginVertical.Bottom;
                ad.fillAmount = 1;
            }
        }
        else if (admodel.displayType == AdDisplayType.sequence)
        {
            int index = 0;
            for (int i = 0; i < ads.Length; i++)
            {
                Image ad = ads[i];
                ad.sprite = admodel.sprites[index];
                ad.type = Image.Type.Filled;
                ad.fillMethod = Image.FillMethod.Vertical;
                ad.fillOrigin = (int)Image.OriginVertical.Bottom;
                ad.fillAmount = 1;
                index++;
                if(index > admodel.sprites.Length-1)
                {
                    index = 0;
                }
            }
        }
    }

    public void Initialize(Action OnAdsChange)
    {
        OnChangeAdComplete = OnAdsChange;
    }

    public void ChangeAds()
    {
        status = ScrollStatus.scrolling;
    }

    public void OnTweenComplete()
    {
        // Becoming the first sibling draws this block beneath the other block, revealing the other
        // one.
        transform.SetAsFirstSibling();

        for (int i = 0; i < ads.Length; i++)
        {
            Image ad = ads[i];
            ad.fillAmount = 1;
        }

        status = ScrollStatus.waiting;
        // Initialize must have run before this point, because the callback is invoked without a
        // check.
        OnChangeAdComplete();
    }

    public void FillAds()
    {
        for (int i = 0; i < ads.Length; i++)
        {
            Image ad = ads[i];
            ad.fillAmount = 0.9f;
        }
    }
}
