/*
 * Exposes public methods, each taking one string, that turn Facebook share outcomes into static C#
 * events, which BravatecSocial handles. Only the fail path forwards its string; the others ignore
 * it. The object persists across scene loads, so these methods stay available after a scene
 * change.
 */
using UnityEngine;
 
 public class BravatecSocialCallback : MonoBehaviour
 {

 	void Awake()
 	{
 		Debug.Log("Bravatec Social Callback Awake Fired");
 		DontDestroyOnLoad(gameObject);
 	}

 	//Begin Social Facebook
 	//******************************************

 	public delegate void OnSocialFacebookPostSuccessEvent();
 	public static event OnSocialFacebookPostSuccessEvent OnSocialFacebookPostSuccess;
 	public void BravatecSocialFacebookSuccess(string message)
 	{
 		// An event with no subscribers is null, and invoking it would throw a
 		// NullReferenceException, so every raiser checks first.
 		if( OnSocialFacebookPostSuccess != null )
 		{
 			OnSocialFacebookPostSuccess();
 		}
 	}

 	public delegate void OnSocialFacebookPostFailEvent(string error);
 	public static event OnSocialFacebookPostFailEvent OnSocialFacebookPostFail;
 	public void BravatecSocialFacebookFail(string error)
 	{
 		if( OnSocialFacebookPostFail != null )
 		{
 			OnSocialFacebookPostFail(error);
 		}
 	}
 	
 	public delegate void OnSocialFacebookOpeningEvent();
 	public static event OnSocialFacebookOpeningEvent OnSocialFacebookOpening;
 	public void BravatecSocialFacebookOpening(string ignore)
 	{
 		if( OnSocialFacebookOpening != null )
 		{
 			OnSocialFacebookOpening();
 		}
 	}

 	public delegate void OnSocialFacebookOpenedEvent();
 	/// <summary>
 	/// This event uses the Opening delegate type, which has the same empty signature, so
 	/// BravatecSocial's parameterless handlers still fit it.
 	/// </summary>
 	public static event OnSocialFacebookOpeningEvent OnSocialFacebookOpened;
 	public void BravatecSocialFacebookOpened(string ignore)
 	{
 		if( OnSocialFacebookOpened != null )
 		{
 			OnSocialFacebookOpened();
 		}
 	}

 	public delegate void OnSocialFacebookClosedEvent();
 	public static event OnSocialFacebookOpeningEvent OnSocialFacebookClosed;
 	public void BravatecSocialFacebookClosed(string ignore)
 	{
 		if( OnSocialFacebookClosed != null )
 		{
 			OnSocialFacebookClosed();
 		}
 	}

 	public delegate void OnSocialFacebookCanceledEvent();
 	public static event OnSocialFacebookCanceledEvent OnSocialFacebookCanceled;
 	public void BravatecSocialFacebookCanceled(string ignore)
 	{
 		if( OnSocialFacebookCanceled != null )
 		{
 			OnSocialFacebookCanceled();
 		}
 	}


 	//*****************************************
 	//End Social Facebook

 }
