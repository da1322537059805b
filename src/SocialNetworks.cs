/*
 * Shares the title and URL, joined by a newline, through the "instance" object of an Android Java
 * plugin class.
 */
using UnityEngine;


public class SocialNetworks {

    public static AndroidJavaClass pluginClass;
    public static AndroidJavaObject jObject;

    public static void ShareURL(string title, string url)
    {
        pluginClass = new AndroidJavaClass("com.myplugin.test.ShareClass");
        jObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
        jObject.Call("ShareOnClick", title + "\n" + url);
    }
}
