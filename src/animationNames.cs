/*
 * Collects animation names as string literals behind static methods, so callers take each name
 * from one place instead of retyping it; each method returns a fixed literal equal to its own
 * name, with no state.
 */
using UnityEngine;

public static class animationNames
{
    public static string idle()
    {
        return "idle";
    }
    public static string run_to_stop()
    {
        return "run_to_stop";
    }
    public static string running()
    {
        return "running";
    }
    public static string walking()
    {
        return "walking";
    }
    public static string running_backward()
    {
        return "running_backward";
    }
    public static string jump_backward()
    {
        return "jump_backward";
    }
    public static string jumping()
    {
        return "jumping";
    }
    /// <summary>
    /// jump, jump_1 and jumping are three separate literals.
    /// </summary>
    public static string jump()
    {
        return "jump";
    }
    public static string jump_1()
    {
        return "jump_1";
    }
    public static string driving()
    {
        return "driving";
    }
    public static string sitting_idle()
    {
        return "sitting_idle";
    }
    public static string sitting_idle_1()
    {
        return "sitting_idle_1";
    }
    public static string sitting_idle_2()
    {
        return "sitting_idle_2";
    }
    /// <summary>
    /// Keeps its mixed-case literal exactly, unlike the lowercase names above.
    /// </summary>
    public static string Male_Sitting_Pose()
    {
        return "Male_Sitting_Pose";
    }
}
