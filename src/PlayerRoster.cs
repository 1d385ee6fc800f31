/*
 * Shows one selectable player card. InitPlayerRoster stores the player, then fills the portrait
 * image and the stat labels, using dashes and a default picture when the player is null. A card
 * marked through Disabled shows its lock overlay and stops forwarding clicks. Otherwise Clicked
 * hands the stored player to the clicked callback, which PlayerRosterController assigns for each
 * card it creates.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PlayerRoster : MonoBehaviour 
{
    private PlayerConfig playerConfig;

    private BasketPlayer player;
    public GameObject portrait;
    public GameObject lockObject;
    private QUAVITIAPlayerDetails details;

    public Action<BasketPlayer> clicked;

    private bool isDisabled = false;

    private void Awake()
    {
        playerConfig = Resources.Load("Players/Players") as PlayerConfig;
        // details is read from this same GameObject, so the prefab must carry
        // QUAVITIAPlayerDetails.
        details = this.GetComponent<QUAVITIAPlayerDetails>();
    }

    public void InitPlayerRoster(BasketPlayer player)
    {
        this.player = player;
        SetPortrait();
        SetDetails();
    }

    public void Disabled()
    {
        // Nothing here clears the flag, so a locked card stays inert for as long as it exists; the
        // controller destroys cards rather than reusing them.
        isDisabled = true;
        lockObject.SetActive(true);
    }

    public void SetDetails()
    {
        if(player != null)
        {
            details.name.text   = player.firstName + " " + player.lastName;
            details.speed.text  = player.speed.ToString();
            details.threePt.text= player.threePoints.ToString();
            details.dunk.text   = player.dunk.ToString();
            details.pass.text   = player.pass.ToString();
            details.dribble.text = player.dribble.ToString();
            details.steal.text  = player.steal.ToString();
            details.block.text  = player.block.ToString();
            details.clutch.text = player.jerseyNumber.ToString();
        }
        else
        {
            details.name.text   = "-";
            details.speed.text  = "-";
            details.threePt.text= "-";
            details.dunk.text   = "-";
            details.pass.text   = "-";
            details.dribble.text = "-";
            details.steal.text  = "-";
            details.block.text  = "-";
            details.clutch.text = "-";
        }
    }


    public void SetPortrait()
    {
        string portraitlocation     = string.Empty;
        if(player != null)
        {
            portraitlocation        = player.portraitLocation;
        }
        Image playerImage           = portrait.GetComponent<Image>();
        Sprite playerSprite         = Resources.Load<Sprite>(portraitlocation);
        playerImage.sprite          = playerSprite;
        // When the path loads no sprite, the shared portraits/defaultpic sprite is shown instead.
        if(playerSprite == null)
        {
            Sprite defaultImage     = Resources.Load<Sprite>("portraits/defaultpic");
            playerImage.sprite      = defaultImage;
        }
    }

    public void Clicked()
    {
        // Locked cards swallow clicks here, so a locked player cannot become the current player
        // through this card.
        if( clicked != null && !isDisabled )
        {
            clicked(player);
        }
    }
}
