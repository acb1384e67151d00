/*
 * Scales values laid out for a 960 by 640 reference screen to the current screen, and checks
 * network reachability. Some helpers map reference coordinates proportionally onto the screen
 * size. The multi-resolution helpers multiply by 640/960 and the screen aspect ratio.
 */
using UnityEngine;


public class Utils
{
    /*Utility functions for detecting screen size and getting position.
	Logic for getting x and y coordinates*/

    public static float getX(float valX)
    {
        // The *100 and /100 cancel, leaving valX * Screen.width / 960. For example, 480 on a
        // 1920-wide screen gives 960.
        float perVal = valX / 960 * 100;
        return (perVal / 100 * Screen.width);
    }

    public static float getY(float valY)
    {
        float perVal = valY / 640 * 100;
        return (perVal / 100 * Screen.height);
    }

    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }

    public static float percX(float valX)
    {
        float perVal = valX / 960 * 100;
        return (perVal / 100 * Screen.width);
    }

    public static float percY(float valY)
    {
       float perVal = valY / 640 * 100;
       return (perVal / 100 * Screen.height);
    }

    public static Vector3 getVector3(Vector3 vect)
    {
        // Only x changes. At 1920x1080 the factor is 640/960 * 1920/1080 ≈ 1.185, so x = 3 becomes
        // about 3.56. At 960x640 the factor is 1.
        vect.x = vect.x * 640 / 960 * Screen.width / Screen.height;
        return vect;
    }

    // for dynamic resolution adjust the width and position of objects

    public static void makeMultiresObject(Transform obj)
    {
        float x = obj.localScale.x;
        float y = obj.localScale.y;

        float width = (x * 640 / 960) * Screen.width / Screen.height;
        float height = (y * 960 / 640) * Screen.width / Screen.height;

        // Only x scale and x position are rewritten, so width follows the aspect ratio while y and
        // z stay fixed.
        obj.localScale = new Vector3(width, obj.localScale.y, obj.localScale.z);

        float posx = obj.localPosition.x * 640 / 960 * Screen.width / Screen.height;
        obj.localPosition = new Vector3(posx, obj.localPosition.y, obj.localPosition.z);

    }

    //For getting x values for the multi resolution object to implement postion or move
    // calculations

    public static float getMultiObjectX(Transform obj)
    {
        float x = obj.localScale.x;
        float width = (x * 640 / 960) * Screen.width / Screen.height;

        return width;
    }

    public static float getMultiObjectY(Transform obj)
    {
        float y = obj.localScale.y;
        float height = (y * 640 / 960) * Screen.width / Screen.height;

        return height;
    }

    public static float getMultiObjPosX(float x)
    {
        float posx = x * 640 / 960 * Screen.width / Screen.height;
        return posx;
    }

    // check internet connectivity

    public static bool isInternetConnected()
    {
        // True for carrier data or local network reachability. This reports the reachability state
        // only.
        return (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
            Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
    }

}
