// Stand-in for the Android side reached through AndroidJavaClass: the Unity player class and the game's Java social class.
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject("android.app.Activity");

        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            GameObject target = GameObject.Find(objectName);
            if (target != null) target.SendMessage(methodName, message);
        }
    }
}

namespace com.torvevia.social
{
    using com.unity3d.player;

    // Plain stand-in for posting to the social network (a sign-in service): keeps the post and answers.
    public static class SocialUtilities
    {
        // The last post: link, name, picture, caption.
        public static string[] lastPost;
        // Set only by a test: when non-null the post fails with this error text.
        public static string failWith;

        public static void shareToFacebookLinkNamePictureCaption(AndroidJavaObject activity, string link, string name, string picture, string caption)
        {
            lastPost = new[] { link, name, picture, caption };
            const string callback = "BravatecSocialCallback";
            UnityPlayer.UnitySendMessage(callback, "BravatecSocialFacebookOpening", "");
            UnityPlayer.UnitySendMessage(callback, "BravatecSocialFacebookOpened", "");
            if (failWith == null)
                UnityPlayer.UnitySendMessage(callback, "BravatecSocialFacebookSuccess", "");
            else
                UnityPlayer.UnitySendMessage(callback, "BravatecSocialFacebookFail", failWith);
            UnityPlayer.UnitySendMessage(callback, "BravatecSocialFacebookClosed", "");
        }
    }
}
