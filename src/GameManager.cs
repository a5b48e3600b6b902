/*
 * Decides whether a dropped card wins or loses, shows the matching screen and survives scene
 * loads. Awake picks a random rule that compares shape, number or color, and takes the first
 * object tagged card as the reference. ThisCardIsStackedWith judges once, until ReloadScene clears
 * the finished flag and hides both screens, and win and lose pause time. Six wins in a row reset
 * the streak and draw a new random rule, which may be the same as the old one.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    
    public enum MODE{
        SHAPE, NUMBER, COLOR
    }

    public MODE mode;

    CardScript this_card;
    //canvas
    public GameObject win_screen, lose_screen;

    public int winning_streak;

    bool finished;
    private void Awake() {
        DontDestroyOnLoad(this.gameObject);
        this_card = this.gameObject.GetComponent<CardScript>();
        finished = false;
        win_screen.SetActive(false);
        lose_screen.SetActive(false);
        // Random.Range with ints excludes its upper bound, so the three modes give a value from 0
        // to 2.
        mode = (MODE) Random.Range(0, System.Enum.GetValues(typeof(MODE)).Length);
        GameObject [] cards  = GameObject.FindGameObjectsWithTag("card");
        if (cards.Length > 0){
            this_card = cards[0].GetComponent<CardScript>();
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void SwitchMode(){
        mode = (MODE) Random.Range(0, System.Enum.GetValues(typeof(MODE)).Length);    
    }
    public void ReloadScene(){
        Time.timeScale = 1;
        finished = false;
        win_screen.SetActive(false);
        lose_screen.SetActive(false);
        Debug.Log("reloaded scene");
    }

    public void ThisCardIsStackedWith(CardScript last_touched_card){
        if (finished)
            return;
        bool win_result = (mode == MODE.SHAPE && last_touched_card.shape == this_card.shape) ||
            (mode == MODE.NUMBER && last_touched_card.number == this_card.number) ||
            (mode == MODE.COLOR && last_touched_card.color == this_card.color);
        if (win_result)
            win();
        else
            lose();
        finished = true;
    }

    void win(){
        Time.timeScale = 0;
        winning_streak++;
        if (winning_streak >= 6){
            winning_streak = 0;
            SwitchMode();
        }
        win_screen.SetActive(true);
    }
    void lose(){
        winning_streak = 0;
        Time.timeScale = 0;
        lose_screen.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
