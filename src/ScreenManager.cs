/*
 * On Start, asks the TitleScreen component on this GameObject to play its intro.
 */
using UnityEngine;
public class ScreenManager : MonoBehaviour 
{

    public void Start()
    {
        this.GetComponent<TitleScreen>().ShowTitleScreen();
    }

}
