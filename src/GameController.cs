using UnityEngine;

/// <summary>
/// Sits on the object "GamePlay": opens the level's dialogs and switches on the scene cameras and
/// the ending animation.
/// </summary>
public class GameController : MonoBehaviour
{
    public GameObject go_LevelCompleteDialog, go_LevelOverDialog, go_Camer, go_Camer11, go_Camercc, go_EndAnimation;

    public void ShowLevelCompleteDialog()
    {
        go_LevelCompleteDialog.SetActive(true);
        GameManager.Instance.b_IsDialogOpened = true;
    }

    public void ShowLevelOverDialog()
    {
        go_LevelOverDialog.SetActive(true);
        GameManager.Instance.b_IsDialogOpened = true;
    }

    public void camer()
    {
        go_Camer.SetActive(true);
    }

    public void camer11()
    {
        go_Camer11.SetActive(true);
    }

    public void camercc()
    {
        go_Camercc.SetActive(true);
    }

    public void ShowAnimation()
    {
        go_EndAnimation.GetComponent<Animation>().Play();
    }
}
