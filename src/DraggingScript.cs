/*
 * Lets the player drag a card with the mouse and reports the first card it rests on to the game
 * manager. Mouse down swaps to the picked sprite and records the camera distance, and Update then
 * moves the body along the cursor ray onto the z = 0 plane. A collision with another card records
 * that card, and once the mouse is released while still touching, Update asks the manager to judge
 * the stack and pauses time.
 */
using UnityEngine;

public class DraggingScript : MonoBehaviour
{
    private bool dragging;
    float distance;
    Rigidbody rb;

    public GameObject not_picked_sprite;
    public GameObject picked_sprite;

    GameManager gm;
    
    CardScript last_touched_card;

    bool touching;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        rb = gameObject.GetComponent<Rigidbody>();
        GameObject [] managers = GameObject.FindGameObjectsWithTag("GameManager");
        if (managers.Length > 0){
            gm = managers[0].GetComponent<GameManager>();
            gm.ReloadScene();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (this.dragging){
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Vector3 rayPoint = ray.GetPoint(distance);
            rb.MovePosition(new Vector3(rayPoint.x,rayPoint.y,0));
        }else if (touching){
            // This runs every frame while resting, and the manager's finished flag keeps it to one
            // result per round.
            gm.ThisCardIsStackedWith(last_touched_card);
            StopTime();
        }
    }

    void StopTime(){
        Time.timeScale = 0;
    }

    void TouchCard(CardScript card){
        // The first touched card is kept until contact ends, so later collisions don't replace it.
        if (touching)
            return;
        Debug.Log("Card color: " + card.color + " Card Shape: " + card.shape);
        this.touching = true;
        last_touched_card = card;
    }
    
    
    private void OnCollisionExit(Collision collision) {
        // Any exit clears touching, even one from a collider that isn't a card.
        touching = false;
    }
    private void OnCollisionEnter(Collision collision) {
        CardScript other_card = collision.gameObject.GetComponent<CardScript>();
        if (other_card == null)
            return;
        TouchCard(other_card);
    }
    private void OnMouseEnter() {
        
    }
    private void OnMouseExit() {
        
    }
    private void OnMouseDown() { 
        picked_sprite.SetActive(true);
        not_picked_sprite.SetActive(false);
        distance = Vector3.Distance(transform.position, Camera.main.transform.position);
        this.dragging = true;
    }
    private void OnMouseUp() {
        picked_sprite.SetActive(false);
        not_picked_sprite.SetActive(true);
        this.dragging = false;
    }
}
