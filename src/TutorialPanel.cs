/*
 * Steps the player through tutorial pages one tap at a time, then resets the game manager and
 * loads the match scene. ShowTutorial must run first: it opens the panel on the first page and
 * records whether the tutorial leads into a match. TapToContinue then hides the current page and
 * shows the next until none remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanel : MonoBehaviour
{
    [SerializeField]
    public GameObject panel;

    [SerializeField]
    public GameObject[] pages;

    private int currentIndex;
    private bool shouldMoveToGame;

    [SerializeField]
    public GameObject[] versusHideObjects;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowTutorial(bool shouldMoveToGame = false)
    {
        this.shouldMoveToGame = shouldMoveToGame;

        if(shouldMoveToGame){
            VersusHideObjects();
        }
        panel.SetActive(true);
        pages[0].SetActive(true);
    }

    private void VersusHideObjects(){
        foreach( GameObject item in versusHideObjects){
            item.SetActive(false);
        }
    }

    public void HideTutorial()
    {
        BSGameManager.Reset();
        SceneLoader.LoadScene("Test_101");
    }

    public void TapToContinue()
    {
        Debug.Log("TAP!");
        pages[currentIndex].SetActive(false);
        currentIndex++;

        // With three pages, the third tap raises the index to 3, which equals Length and ends the
        // tutorial instead of showing a page.
        if (currentIndex >= pages.Length)
        {
            if(shouldMoveToGame){
                BSGameManager.Reset();
                SceneLoader.LoadScene("Test_101");
            } else {
                HideTutorial();
            }
        }
        else
        {
            pages[currentIndex].SetActive(true);
        }
    }
}
