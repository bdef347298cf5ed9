// Stand-in for the EasyTouch plug-in, the touch screen: the host raises its gestures with RaiseSwipe and RaiseTouchUp.
public class Gesture
{
    public EasyTouch.SwipeType swipe;
}

public static class EasyTouch
{
    public enum SwipeType { None, Left, Right, Up, Down, Other }
    public delegate void GestureHandler(Gesture gesture);
    public static event GestureHandler On_TouchUp;
    public static event GestureHandler On_Swipe;

    public static void RaiseSwipe(SwipeType swipe)
    {
        if (On_Swipe != null) On_Swipe(new Gesture { swipe = swipe });
    }

    public static void RaiseTouchUp()
    {
        if (On_TouchUp != null) On_TouchUp(new Gesture());
    }
}
