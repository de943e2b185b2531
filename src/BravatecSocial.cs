/*
 * Sends a Facebook share request to a Java helper class on Android and reports the outcome to the
 * user. Awake caches the Java class handles. ShareToFacebookLinkNamePictureCaption passes the
 * current activity and the post fields to the helper's static method. The outcome comes back later
 * through the static events of BravatecSocialCallback, which OnEnable subscribes to and OnDisable
 * releases. Success and failure each show an alert dialog, while the other events only log.
 */
using UnityEngine;

public class BravatecSocial : MonoBehaviour
{
  AndroidJavaClass unityJC;
  AndroidJavaClass socialJC;

  void Awake()
  {
    // Keeping the object across scene loads means it is not destroyed on a scene change, so the
    // event subscriptions made in OnEnable stay in place while a share is pending.
    DontDestroyOnLoad(gameObject);
    unityJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    socialJC = new AndroidJavaClass("com.torvevia.social.SocialUtilities");
  }

  /// <summary>
  /// Reads the static currentActivity field on every call rather than caching it, so each share
  /// gets the activity current at that moment.
  /// </summary>
  AndroidJavaObject GetCurrentActivity()
  {
    return unityJC.GetStatic<AndroidJavaObject>("currentActivity");
  }

  void OnEnable()
  {
    // Static events hold these handlers until they are removed, so OnDisable must unsubscribe each
    // one to stop a disabled or destroyed instance from being called.
    BravatecSocialCallback.OnSocialFacebookPostSuccess += PostSuccess;
    BravatecSocialCallback.OnSocialFacebookOpening += FacebookOpening;
    BravatecSocialCallback.OnSocialFacebookOpened += FacebookOpened;
    BravatecSocialCallback.OnSocialFacebookClosed += FacebookClosed;
    BravatecSocialCallback.OnSocialFacebookPostFail += PostFail;
    BravatecSocialCallback.OnSocialFacebookCanceled += FacebookCanceled;
  }

  void OnDisable()
  {
    BravatecSocialCallback.OnSocialFacebookPostSuccess -= PostSuccess;
    BravatecSocialCallback.OnSocialFacebookOpening -= FacebookOpening;
    BravatecSocialCallback.OnSocialFacebookOpened -= FacebookOpened;
    BravatecSocialCallback.OnSocialFacebookClosed -= FacebookClosed;
    BravatecSocialCallback.OnSocialFacebookPostFail -= PostFail;
    BravatecSocialCallback.OnSocialFacebookCanceled -= FacebookCanceled;
  }


  void PostSuccess()
  {
    Debug.Log("Post Successful!");
    EtceteraAndroid.showAlert("Success", "Your post has been successfully submitted to Facebook.", "Continue");    
  }

  void FacebookOpening()
  {
    Debug.Log("Facebook Opening!");
  }

  void FacebookOpened()
  {
    Debug.Log("Facebook Opened!");
  }

  void FacebookClosed()
  {
    Debug.Log("Facebook Closed!");
  }

  void FacebookCanceled()
  {
    Debug.Log("Facebook Post Dialog Canceled or Android Back Button Pressed");
  }

  void PostFail(string error)
  {
    // The error text only goes to the log; the user sees a fixed message.
    Debug.Log("Post Fail: " + error);
    EtceteraAndroid.showAlert("Error", "Your post was not submitted to Facebook.  Please check your settings and try again.", "Continue");    
  }

  // Share To Facebook with link, name, picture, and caption
  public void ShareToFacebookLinkNamePictureCaption(string link, string name, string picture, string caption)
  {
    Debug.Log("Share to facebook with link, name, picture and caption");
    // The arguments must match the Java method's parameter order: activity, link, name, picture,
    // caption. The outcome arrives through BravatecSocialCallback events.
    socialJC.CallStatic("shareToFacebookLinkNamePictureCaption", new object[] {
      GetCurrentActivity(),
      link,
      name,
      picture,
      caption
    });
  }
}
