/*
 * Forwards calls to the static methods of the Android Flurry SDK class
 * com.flurry.android.FlurryAgent. A lazily created single instance holds one AndroidJavaClass
 * handle for that class. Session start and end first fetch Unity's current activity, because the
 * Java methods take it as their first argument. The two-argument logEvent copies a C# dictionary
 * into a java.util.HashMap before forwarding it. Dispose releases the class handle.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class FlurryAgent : IDisposable
{
		private AndroidJavaClass cls_FlurryAgent = new AndroidJavaClass ("com.flurry.android.FlurryAgent");
		private static FlurryAgent _instance;

		public static FlurryAgent Instance {
				get {
						// Creates the instance on first access without any locking.
						if (_instance == null) {
								_instance = new FlurryAgent ();
						}
						return _instance;
				}

		}

		public void onStartSession (string apiKey)
		{
				// The using blocks release the Java references to UnityPlayer and the activity as
				// soon as the call returns.
				using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
				{
					using (var obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						cls_FlurryAgent.CallStatic("onStartSession", obj_Activity, apiKey);
						Debug.Log("### Flurry onStartSession()");
					}
				}
		}

		/**
 	* 
 	* Flurry_EndSession
 	* running this function when the app exits
 	*/
		public void onEndSession ()
		{
				using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
				{
					using (var obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						cls_FlurryAgent.CallStatic("onEndSession", obj_Activity);
					}
				}
		}


		/**
 	* 
 	* 	Flurry_LogEvent
 	*/
		public void logEvent (string eventId)
		{
				cls_FlurryAgent.CallStatic ("logEvent", eventId);
		}

		public void setContinueSessionMillis (long milliseconds)
		{
				// CallStatic derives the Java signature from the C# argument types, so the long
				// parameter matches a Java long. Passing an int would look up a different
				// signature.
				cls_FlurryAgent.CallStatic ("setContinueSessionMillis", milliseconds);
		}


		public void onError (string errorId, string message, string errorClass)
		{
				cls_FlurryAgent.CallStatic ("onError", errorId, message, errorClass);
		}


		/**
 	* 	
 	* Tracking a Web or just Page view.
 	*/
		public void onPageView ()
		{
				cls_FlurryAgent.CallStatic ("onPageView");
		}


		/**
 	* 	
 	* Tell if I want to see logs? Set it to true or false
 	*/
		public void setLogEnabled (bool enabled)
		{
				cls_FlurryAgent.CallStatic ("setLogEnabled", enabled);
		}

		public void setUserID (string userId)
		{
				cls_FlurryAgent.CallStatic ("setUserID", userId);
		}

		public void setAge (int age)
		{
				cls_FlurryAgent.CallStatic ("setAge", age);
		}

		public void setReportLocation (bool reportLocation)
		{
				cls_FlurryAgent.CallStatic ("setReportLocation", reportLocation);
		}


		/**
 	* 	
 	* Flurry_LogEvent with parameters
 	*/
		public void logEvent (string eventId, Dictionary<string, string> parameters)
		{
				using (var obj_HashMap = new AndroidJavaObject("java.util.HashMap")) 
				{
					// Looks up HashMap.put(Object,Object) once and reuses the method ID for every
					// entry. The previous value that put returns is discarded.
					IntPtr method_Put = AndroidJNIHelper.GetMethodID(obj_HashMap.GetRawClass(), "put",
					                                                 "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
					object[] args = new object[2];
					// A null dictionary throws here. An empty one forwards an empty map.
					foreach (KeyValuePair<string, string> kvp in parameters) 
					{
						// Each key and value becomes a java.lang.String. Disposing these wrappers
						// after put is fine, because the map keeps its own Java references.
						using (var k = new AndroidJavaObject("java.lang.String", kvp.Key))
						using (var v = new AndroidJavaObject("java.lang.String", kvp.Value)) 
						{
							args[0] = k;
							args[1] = v;
							AndroidJNI.CallObjectMethod(obj_HashMap.GetRawObject(), method_Put,
							                            AndroidJNIHelper.CreateJNIArgArray(args));
						}
					}
					// Resolves to the Java logEvent(String, Map) overload, since the second
					// argument is a Java object.
					cls_FlurryAgent.CallStatic ("logEvent", eventId, obj_HashMap);
				}
		}
		public void Dispose ()
		{
				cls_FlurryAgent.Dispose ();
		}
		
}
