// Stands in for Unity's scenes and player loop, which can't be had here: builds the scenes, fills the
// fields that the editor would, and sends the frames, clicks and contacts.
using UnityEngine;
using static CardScript;

public static class Example
{
    /// <summary>
    /// Set by Level and used by Restart, so Restart works only after Level has run at least once.
    /// </summary>
    public static ButtonManager button;

    public static CardScript Card(COLOR color, SHAPE shape, int number)
    {
        var card = new GameObject().AddComponent<CardScript>();
        (card.color, card.shape, card.number) = (color, shape, number);
        return card;
    }

    // The first scene: the GameManager with its own card and its screens.
    public static GameManager FirstScene()
    {
        // The manager object is itself a red star card with number 3, the same card that rounds
        // one to six touch.
        var manager = Card(COLOR.RED, SHAPE.STAR, 3).gameObject;
        manager.tag = "GameManager";
        var gm = manager.AddComponent<GameManager>();
        (gm.win_screen, gm.lose_screen) = (new GameObject(), new GameObject());
        // SendMessage runs Awake on each of the object's components that has one, as Unity does
        // when a scene loads.
        manager.SendMessage("Awake");
        return gm;
    }

    // The level "1 Level"; returns the player's card.
    public static GameObject Level()
    {
        var camera = new GameObject { tag = "MainCamera" };
        // The stub camera adds the mouse point to its own position, so mouse (2, 2, 0) gives a ray
        // from (2, 2, -10) looking along +z.
        camera.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var card = new GameObject();
        card.AddComponent<Rigidbody>();
        var dragging = card.AddComponent<DraggingScript>();
        (dragging.picked_sprite, dragging.not_picked_sprite) = (new GameObject(), new GameObject());
        dragging.picked_sprite.SetActive(false);
        button = new GameObject().AddComponent<ButtonManager>();
        // Start is sent only after the editor-style fields above are filled.
        card.SendMessage("Start");
        button.gameObject.SendMessage("Start");
        return card;
    }

    public static GameObject Restart()
    {
        button.RestartButton();
        // Level builds the level objects again, as loading the scene would in Unity.
        return Level();
    }

    public static void Round(GameObject card, GameObject touched, Vector3 mouse)
    {
        // The order follows one drag: press, move the mouse, a frame, a contact while held,
        // release, then a frame after release.
        card.SendMessage("OnMouseDown");
        Input.mousePosition = mouse;
        card.SendMessage("Update");
        card.SendMessage("OnCollisionEnter", new Collision { gameObject = touched });
        card.SendMessage("OnMouseUp");
        card.SendMessage("Update");
    }

    static void Main()
    {
        var gm = FirstScene();
        var card = Level();
        for (int round = 1; round <= 7; round++)
        {
            if (round > 1)
                card = Restart();
            // Rounds one to six touch a card matching the manager's card, and round seven touches
            // a different card.
            var touched = round <= 6 ? Card(COLOR.RED, SHAPE.STAR, 3) : Card(COLOR.YELLOW, SHAPE.CIRCLE, 1);
            Round(card, touched.gameObject, new Vector3(round, 2, 0));
            string screen = gm.win_screen.activeSelf ? "win" : gm.lose_screen.activeSelf ? "lose" : "no";
            Debug.Log($"round {round}: mode {gm.mode}, card at {card.transform.position}, {screen} screen, streak {gm.winning_streak}");
        }
    }
}
