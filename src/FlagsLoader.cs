/*
 * Holds a shared static texture array that nothing here ever assigns.
 */
using UnityEngine;

public static class FlagsLoader {

    public static Texture[] flags;


}
