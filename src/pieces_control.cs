/*
 * Keeps static flags shared by every pickup_piece object: whether a piece is held, whether it is
 * the working one, whether the robot already works, and a call counter.
 */
using UnityEngine;

public class pieces_control : MonoBehaviour 
{
    public static bool working_piece = false;
    public static bool alreadyworks = false;
    public static int onlyonetime = 0;
    public static bool aspiece = false;
    /// <summary>
    /// update and isworking both write aspiece; robot_working writes alreadyworks.
    /// </summary>
    public static void update(bool value)
    {
        aspiece = value;
    }
    public static void isworking(bool value)
    {
        aspiece = value;
    }
    public static void robot_working(bool value)
    {
        alreadyworks = value;
    }
    public static void onlyonetimeupdate()
    {
        onlyonetime++;
    }
}
