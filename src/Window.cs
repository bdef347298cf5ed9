/*
 * Popup that tweens from scale 0.1 up to 0.9 on Start; Close stops that tween, shrinks back to 0.1
 * over 0.1 seconds and then destroys the whole GameObject.
 */
using UnityEngine;

public class Window : MonoBehaviour
{
    public Transform trans;
    private GoTween teeen;
    void Start()
    {
        Open();
    }


    public void Open()
    {
    	transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    	Go.defaultEaseType = GoEaseType.BackInOut;
		teeen = Go.to(transform, 1.1f, new GoTweenConfig()
						.scale(new Vector3(0.9f, 0.9f, 0.9f))
						);
    }
    public void Close()
    {
    	if (teeen != null)
    	{
    		teeen.destroy();
    	}
    	Go.defaultEaseType = GoEaseType.Linear;
    	teeen = Go.to(transform, 0.1f, new GoTweenConfig()
						.scale(new Vector3(0.1f, 0.1f, 0.1f))
						.onComplete( c => onKomplet())
						);
    }
    void onKomplet()
    {
    	Destroy(gameObject);
    }
}
