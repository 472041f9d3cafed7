/*
 * Holds the scene's buttons and overlay images, toggles button interactivity, and fades the
 * end-of-trial overlay in by changing alpha alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{

    public Button progressButton;
    public Button returnButton;
    public Image cameraFrame;
    public Image black;
    public Image trialEnd;
    // Start is called before the first frame update
    void Start()
    {
        returnButton.interactable = false;
       
        // Only alpha changes, so the colours set in the editor are kept while both images start
        // invisible.
        trialEnd.color = new Color(trialEnd.color.r, trialEnd.color.g, trialEnd.color.b, 0f);
        black.color = new Color(black.color.r, black.color.g, black.color.b, 0f);


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void progressButtonInteractable()
    {
        progressButton.interactable = true;
    }

    public void progressButtonDisInteractable()
    {
        progressButton.interactable = false;
    }

    public void returnButtonInteractable()
    {
        returnButton.interactable = true;
    }

    public void activateEndPointUI()
    {
        // Dims the screen to half opacity and shows the end image fully.
        black.color = new Color(black.color.r, black.color.g, black.color.b, 0.5f);
        trialEnd.color = new Color(trialEnd.color.r, trialEnd.color.g, trialEnd.color.b, 1f);
    }





}
