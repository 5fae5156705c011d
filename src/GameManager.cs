using UnityEngine;

/// <summary>
/// The game-wide state that every script reads and writes through GameManager.Instance.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public int i_CurrentLevel = 1;
    // checkDistance's stop on the multi-stop levels: 1 for the first, then 2 and 3.
    public int a = 1;
    public int i;
    public int rings_collected;
    public bool b_IsDialogOpened;
    public bool gameover;
    public bool gamewin;
    public bool pause;
    public bool time;
    // tagScrript shows the tag hint once a session while both are set.
    public bool firsttimetag = true;
    public bool showtag = true;
    public GameObject go_Level2, go_Level3, go_Level4, go_Level5, go_Level6, go_Level7, go_Level8;

    void Awake()
    {
        Instance = this;
    }
}
