/*
 * Shows a random player's portrait on this Image whenever the object wakes or is enabled, avoiding
 * the index held by the linked other instance. The method calls itself again whenever the drawn
 * player is null, has no loadable portrait sprite, or is not a starter. It therefore returns only
 * after a starter's portrait has loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class RandomPlayer : MonoBehaviour 
{
    private PlayerConfig playerConfig;
    private List<BasketPlayer> players;
    public RandomPlayer other;

    public int currentIndex;
        
    // Use this for initialization
    void Awake () 
    {
        playerConfig = Resources.Load("Players/Players") as PlayerConfig;
        players = playerConfig.basketplayers;

        GenerateRandomplayerPortrait();
    }

    void OnEnable()
    {
        GenerateRandomplayerPortrait();
    }
        
    public void GenerateRandomplayerPortrait()
    {
        // Random.Range with int arguments excludes the upper bound, so indices run from 0 to Count
        // - 1.
        int randomIndex = Random.Range(0,players.Count);
        while(randomIndex == other.currentIndex)
        {
            randomIndex = Random.Range(0,players.Count);
        }
        currentIndex = randomIndex;
        BasketPlayer randomPlayer = players[currentIndex];
        if(randomPlayer != null)
        {
            Image playerImage = this.GetComponent<Image>();
            string location = randomPlayer.portraitLocation;
            if( ( playerImage.sprite = Resources.Load<Sprite>(location)) == null)
            {
                GenerateRandomplayerPortrait();
                return;
            }
        }

        if(randomPlayer == null || !randomPlayer.isStarter)
        {
            GenerateRandomplayerPortrait();
            return;
        }
    }
}
