using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour
{
    GameManager gm;
    // Start is called before the first frame update
    void Start()
    {
        GameObject [] managers  = GameObject.FindGameObjectsWithTag("GameManager");
        if (managers.Length > 0){
            gm = managers[0].GetComponent<GameManager>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Loads the level scene; the GameManager survives the load, so its screens and timeScale are
    /// reset here.
    /// </summary>
    public void RestartButton(){
        SceneManager.LoadScene("1 Level");
        if (gm != null){
            gm.win_screen.SetActive(false);
            gm.lose_screen.SetActive(false);
            gm.ReloadScene();
        }
    }
}
