/*
 * Switches full-screen UI menus and shows one pop-up at a time, with timed animations run as
 * coroutines. GoToMenu slides the current menu down off screen, then slides the next one up into
 * place and records it as current. ShowPopUp and ClosePopUp grow or shrink a pop-up while a
 * backdrop fades in or out over the same duration. Every animation uses unscaled time, so it still
 * runs when the game's time scale is zero. transitionBlocker is active during each menu or pop-up
 * animation, and currentPopUp holds the one pop-up that ClosePopUp will close.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : Singleton<MenuManager>
{
    /// <summary>
    /// The menu shown at start and the one each switch slides away; it must be set in the
    /// inspector, or GoToMenu logs an error and does nothing.
    /// </summary>
    [SerializeField]
    private GameObject currectMenu;
    private GameObject currentPopUp;

    [SerializeField]
    private RectTransform canvasRect;
    [SerializeField]
    private GameObject popUpBlock;
    [SerializeField]
    private Image popUpBlockImage;

    [SerializeField]
    private GameObject transitionBlocker;

    [SerializeField]
    private AudioClip goToMenuClip;
    [SerializeField]
    private AudioClip showPopUpClip;
    [SerializeField]
    private AudioClip hidePopUpClip;

    /// <summary>
    /// Seconds taken by each pop-up scale and each backdrop fade; both use this value, so they
    /// finish together.
    /// </summary>
    [SerializeField]
    private float popUpTransitionDuration = 0.5f;

    #region MonoBehaviour

    private void Start()
    {
        currectMenu.SetActive(true);
    }

    #endregion
   
    public void GoToMenu(GameObject newMenu)
    {
        if(currectMenu == null)
        {
            Debug.LogError("First Menu not set");
            return;
        }
        
        StartCoroutine(GoToMenuCoroutine(currectMenu.GetComponent<RectTransform>(), newMenu.GetComponent<RectTransform>()));
    }


    public void ShowPopUp(GameObject popUp)
    {
        currentPopUp = popUp;

        popUp.SetActive(true);
        StartCoroutine(FadeBlockIn());
        StartCoroutine(ShowPopUpCoroutine(popUp.GetComponent<RectTransform>()));
    }


    public void ClosePopUp()
    {
        // With no open pop-up there is nothing to animate, so the call is ignored.
        if(currentPopUp != null)
        {
            StartCoroutine(FadeBlockOut());
            StartCoroutine(HidePopUpCoroutine(currentPopUp.GetComponent<RectTransform>()));
        }
    }

    public void RestartLevel()
    {
        SceneManager.LoadScene (SceneManager.GetActiveScene().name);
    }

    private IEnumerator GoToMenuCoroutine(RectTransform currentMenuRect, RectTransform nextMenuRect)
    {
        transitionBlocker.SetActive(true);

        // Move back
        currentMenuRect.anchorMin = new Vector2(0.5f, 0.5f);
        currentMenuRect.anchorMax = new Vector2(0.5f, 0.5f);
        // Centred anchors plus a size equal to the canvas keep the menu full size while
        // anchoredPosition moves it as one piece.
        currentMenuRect.sizeDelta = new Vector2(canvasRect.rect.width, canvasRect.rect.height);
        currentMenuRect.anchoredPosition = new Vector2(0, 0);

        float timer = 0;
        float scaleDownDuration = 0.2f;
        float scaleUpDuration = 0.2f;

        while (timer < scaleDownDuration)
        {
            float t = timer / scaleDownDuration;

            // With a canvas 1920 high and t = 0.5, the menu sits at y = -960, halfway off the
            // bottom; the loop ends once 0.2 seconds of unscaled time have passed.
            float newYPosition = Mathf.Lerp(0, -canvasRect.rect.height, t);
            currentMenuRect.anchoredPosition = new Vector2(0, newYPosition);

            timer += Time.unscaledDeltaTime;
            yield return null;
        }

        // Stretch anchors and a zero sizeDelta restore the normal full-parent layout before the
        // menu is hidden, so it lays out correctly the next time it is activated.
        currentMenuRect.anchorMin = new Vector2(0, 0);
        currentMenuRect.anchorMax = new Vector2(1, 1);
        currentMenuRect.sizeDelta = new Vector2(0, 0);
        currentMenuRect.anchoredPosition = new Vector2(0, 0);

        currectMenu.SetActive(false);

        // Bring forward
        nextMenuRect.gameObject.SetActive(true);

        nextMenuRect.anchorMin = new Vector2(0.5f, 0.5f);
        nextMenuRect.anchorMax = new Vector2(0.5f, 0.5f);
        nextMenuRect.sizeDelta = new Vector2(canvasRect.rect.width, canvasRect.rect.height);
        // The x offset set here is replaced by 0 on the first loop step, so the next menu rises
        // straight up from one canvas height below.
        nextMenuRect.anchoredPosition = new Vector2(-canvasRect.rect.width, -canvasRect.rect.height);

        timer = 0;

        while (timer < scaleUpDuration)
        {
            float t = timer / scaleUpDuration;

            float newYPosition = Mathf.Lerp(-canvasRect.rect.height, 0, t);
            nextMenuRect.anchoredPosition = new Vector2(0, newYPosition);

            timer += Time.unscaledDeltaTime;
            yield return null;
        }

        nextMenuRect.anchorMin = new Vector2(0, 0);
        nextMenuRect.anchorMax = new Vector2(1, 1);
        nextMenuRect.sizeDelta = new Vector2(0, 0);
        nextMenuRect.anchoredPosition = new Vector2(0, 0);

        // The current menu only changes after the animation, so the next GoToMenu slides this one
        // away.
        currectMenu = nextMenuRect.gameObject;

        transitionBlocker.SetActive(false);

        yield break;
    }

    private IEnumerator ShowPopUpCoroutine(RectTransform popUpRect)
    {
        transitionBlocker.SetActive(true);
        popUpRect.gameObject.SetActive(true);

        popUpRect.anchorMin = new Vector2(0.5f, 0.0f);
        popUpRect.anchorMax = new Vector2(0.5f, 0.0f);
        popUpRect.localScale = new Vector3(0, 0, 0);
        popUpRect.sizeDelta = new Vector2(canvasRect.rect.width, canvasRect.rect.height);
        popUpRect.anchoredPosition = new Vector2(0, 0);
        

        float timer = 0;

        while (timer < popUpTransitionDuration)
        {
            float t = timer / popUpTransitionDuration;

            float newScale = Mathf.Lerp(0, 1, t);
            // Scale and height grow together; for example, a duration of 0.5 and a timer of 0.25
            // give scale 0.5 and y at a quarter of the canvas height, reaching half the height at
            // the end.
            float newYPosition = Mathf.Lerp(0, canvasRect.rect.height * 0.5f, t);
            popUpRect.localScale = new Vector3(newScale, newScale, newScale);
            popUpRect.anchoredPosition = new Vector2(0, newYPosition);
            
            timer += Time.unscaledDeltaTime;

            yield return null;
        }

        popUpRect.anchorMin = new Vector2(0, 0);
        popUpRect.anchorMax = new Vector2(1, 1);
        popUpRect.localScale = new Vector3(1, 1, 1);
        popUpRect.sizeDelta = new Vector2(0, 0);
        popUpRect.anchoredPosition = new Vector2(0, 0);

        transitionBlocker.SetActive(false);

        yield break;
    }

    private IEnumerator HidePopUpCoroutine(RectTransform popUpRect)
    {
        transitionBlocker.SetActive(true);
        
        popUpRect.anchorMin = new Vector2(0.5f, 0.0f);
        popUpRect.anchorMax = new Vector2(0.5f, 0.0f);
        popUpRect.localScale = new Vector3(1, 1, 1);
        popUpRect.sizeDelta = new Vector2(canvasRect.rect.width, canvasRect.rect.height);
        popUpRect.anchoredPosition = new Vector2(0, 0);
        

        float timer = 0;

        while (timer < popUpTransitionDuration)
        {
            float t = timer / popUpTransitionDuration;

            float newScale = Mathf.Lerp(1, 0, t);
            float newYPosition = Mathf.Lerp(canvasRect.rect.height * 0.5f, 0, t);
            popUpRect.localScale = new Vector3(newScale, newScale, newScale);
            popUpRect.anchoredPosition = new Vector2(0, newYPosition);

            timer += Time.unscaledDeltaTime;

            yield return null;
        }

        popUpRect.anchorMin = new Vector2(0, 0);
        popUpRect.anchorMax = new Vector2(1, 1);
        popUpRect.localScale = new Vector3(1, 1, 1);
        popUpRect.sizeDelta = new Vector2(0, 0);
        popUpRect.anchoredPosition = new Vector2(0, 0);

        // The pop-up deactivated is whichever one currentPopUp holds when the animation ends.
        // Clearing it means a later ClosePopUp does nothing until ShowPopUp is called again.
        currentPopUp.SetActive(false);
        currentPopUp = null;

        transitionBlocker.SetActive(false);

        yield break;
    }

    
    private IEnumerator FadeBlockIn()
    {
        popUpBlock.SetActive(true);
        float timer = 0;

        while (timer < popUpTransitionDuration)
        {
            float t = timer / popUpTransitionDuration;

            float newAlpha = Mathf.Lerp(0, 0.86f, t);

            // Only alpha changes each frame, and the image's existing colour channels are kept.
            popUpBlockImage.color = new Color(popUpBlockImage.color.r, popUpBlockImage.color.g, popUpBlockImage.color.b, newAlpha);

            timer += Time.unscaledDeltaTime;

            yield return null;
        }

        // The final colour is forced to black at 0.86 alpha, whatever colour channels the image
        // had.
        popUpBlockImage.color = new Color(0, 0, 0, 0.86f);

        yield break;
    }

    private IEnumerator FadeBlockOut()
    {
        float timer = 0;

        while (timer < popUpTransitionDuration)
        {
            float t = timer / popUpTransitionDuration;

            float newAlpha = Mathf.Lerp(0.86f, 0, t);

            popUpBlockImage.color = new Color(popUpBlockImage.color.r, popUpBlockImage.color.g, popUpBlockImage.color.b, newAlpha);

            timer += Time.unscaledDeltaTime;

            yield return null;
        }

        popUpBlockImage.color = new Color(0, 0, 0, 0);

        // The backdrop is only deactivated once it is fully transparent. FadeBlockOut never
        // activates it, so it relies on FadeBlockIn having done so.
        popUpBlock.SetActive(false);

        yield break;
    }
}
