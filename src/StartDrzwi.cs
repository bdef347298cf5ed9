/*
 * Runs a scripted door passage when the player's collider enters this trigger. Each step starts
 * the next from the onComplete callback of the left door's tween; the right door's tween has the
 * same 0.3 s length, so both finish together. The lower doors open and close, the hero is moved to
 * celGora, and then the upper doors open and close. Otwieram blocks a second run from starting
 * until the final step clears it.
 */
using UnityEngine;

public class StartDrzwi : MonoBehaviour
{
    public bool Otwieram;
    public Transform drzwiL;
    public Transform drzwiR;
    public tk2dSprite drzwiLSpr;
    public tk2dSprite drzwiRSpr;

    public Transform drzwiGoraL;
    public Transform drzwiGoraR;
    public tk2dSprite drzwiGoraLSpr;
    public tk2dSprite drzwiGoraRSpr;

    public Transform celGora;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == 14)//player
        {
            // Before the sequence starts, the player is frozen and the camera's Y position is
            // reset.
            if (!Otwieram)
            {
                PlayerClass.instance.kierunek = 0;
                CameraT.instance.PozYKamery = 0;
                PlayerClass.instance.rigidbody2D.velocity = Vector2.zero;
                PlayerClass.instance.Stop = true;
                PlayerClass.instance.grounded = true;
                Otwieraj();
            }
        }
    }
    void Otwieraj()
    {
        Otwieram = true;

        AudioManager.instance.Audio3S(Master.instance.Audio_DoorOpen, 1, 1);
        CameraT.instance.PozXKamery = 0;
        CameraT.instance.Przyblizenie = 0;
        Go.defaultEaseType = GoEaseType.QuadInOut;
        // Because the offset is relative, -2 and +2 move each door two units outward from wherever
        // it currently sits.
        Go.to(drzwiL, 0.3f, new GoTweenConfig().localPosition(new Vector3(-2, 0, 0), true).onComplete(c =>
        {
            Dalej();
        }));
        Go.to(drzwiR, 0.3f, new GoTweenConfig().localPosition(new Vector3(2, 0, 0), true));
    }
    void Dalej()
    {
        // Raising the sorting order to 10 draws the lower doors above sprites with lower order
        // while they close.
        drzwiLSpr.SortingOrder = 10;
        drzwiRSpr.SortingOrder = 10;

        // The offsets are the reverse of the opening move, so the doors return to where they
        // started.
        Go.to(drzwiL, 0.3f, new GoTweenConfig().localPosition(new Vector3(2, 0, 0), true).onComplete(c =>
        {
            Dalej2();
        }));
        Go.to(drzwiR, 0.3f, new GoTweenConfig().localPosition(new Vector3(-2, 0, 0), true));
    }
    void Dalej2()
    {
        // The hero is switched off, moved to celGora, and switched back on, so it appears at the
        // upper doors.
        Master.instance.Bohater.SetActive(false);
        drzwiLSpr.SortingOrder = 1;
        drzwiRSpr.SortingOrder = 1;

        drzwiGoraLSpr.SortingOrder = 10;
        drzwiGoraRSpr.SortingOrder = 10;

        Master.instance.Bohater.transform.position = celGora.position;
        Master.instance.Bohater.SetActive(true);

        AudioManager.instance.Audio3S(Master.instance.Audio_DoorOpen, 1, 1);
        Go.defaultEaseType = GoEaseType.QuadInOut;
        Go.to(drzwiGoraL, 0.3f, new GoTweenConfig().localPosition(new Vector3(-2, 0, 0), true).onComplete(c =>
        {
            Dalej3();
        }));
        Go.to(drzwiGoraR, 0.3f, new GoTweenConfig().localPosition(new Vector3(2, 0, 0), true));
    }
    void Dalej3()
    {
        // The closing tweens are started but not waited for. Control returns to the player and
        // Otwieram is cleared immediately, not when the doors have finished closing.
        AudioManager.instance.Audio3S(Master.instance.Audio_DoorClode, 1, 1);
        drzwiGoraLSpr.SortingOrder = 1;
        drzwiGoraRSpr.SortingOrder = 1;

        Go.to(drzwiGoraL, 0.3f, new GoTweenConfig().localPosition(new Vector3(2, 0, 0), true));
        Go.to(drzwiGoraR, 0.3f, new GoTweenConfig().localPosition(new Vector3(-2, 0, 0), true));
        PlayerClass.instance.kierunek = -1;
        PlayerClass.instance.rigidbody2D.velocity = Vector2.zero;
        PlayerClass.instance.Stop = false;
        Otwieram = false;
    }
}
