/*
 * Static bridge from Unity to a native Android cross-promotion class, reached through the current
 * Unity activity. Void calls are posted to the activity's UI thread and return at once.
 * Value-returning calls run directly on the calling thread and give back the type's default, such
 * as false, on any other platform. InitZYCrossPromotion sets the context, initialises, and
 * requests exit, pop-window and block content in one UI-thread batch.
 */
using UnityEngine;

public class ZyManager : MonoBehaviour {

	private static bool isWindowPoped;
	private static string ZYCPClassName = "com.veldalio.crosspromotion.ZYCrossPromotion";

	public static void InitZYCrossPromotion(){
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic
			<AndroidJavaObject>("currentActivity");
			AndroidJavaClass logEx = new AndroidJavaClass("com.veldalio.crosspromotion.LogEx");
			activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>{
				logEx.CallStatic("setDebug",new object[]{true});
				AndroidJavaClass zy = new AndroidJavaClass(ZYCPClassName);
				zy.CallStatic("setCurrentContext",new object[]{activity});
				zy.CallStatic("init");
				zy.CallStatic("requestExitCP");
				zy.CallStatic("requestNewPopWindow");
				zy.CallStatic("requestPopBlock");
			}));
		}
	}

	public static bool isFromCpLeaveApp(){
		return CallStaticAndroid<bool> (ZYCPClassName, "getLeaveAppState");
	}

	public static bool isPopWindowDataLoaded(){
		return CallStaticAndroid<bool> (ZYCPClassName, "isPopWindowDataLoaded");
	}

	public static void showBlockCp(int left, int top, int size, bool useAnim){
		CallStaticAndroid (ZYCPClassName, "showPopBlock", new object[]{left,top,size,useAnim});
	}

	public static void hideBlockCp(){
		CallStaticAndroid (ZYCPClassName, "hidePopBlock");
	}

	public static void showFullCp(){
		CallStaticAndroid (ZYCPClassName, "showFullCp");
	}

	public static void ShowPopWindow(){
		// The static flag limits the pop window to one showing per process. The flag is set at
		// once, even though the native call is only queued.
		if (!isWindowPoped && isPopWindowDataLoaded()) {
			CallStaticAndroid(ZYCPClassName, "showPopWindow");
			isWindowPoped = true;
		}
	}

	public static void RequestExitCP(){
		CallStaticAndroid (ZYCPClassName, "requestExitCP");
	}

	public static void CallAppExit(){
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic
			<AndroidJavaObject>("currentActivity");
			AndroidJavaClass cp = new AndroidJavaClass(ZYCPClassName);
			activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>{
				// If the native side reports that it handled the back press, nothing else happens;
				// otherwise it shows its exit promotion.
				if (cp.CallStatic<bool>("onBackPressed")){
					return;
				}
				cp.CallStatic("showExitCP");
			}));
		}

	}

	/// <summary>
	/// Does nothing off Android. The Java method runs later on the UI thread, so callers get no
	/// result or error from it.
	/// </summary>
	private static void CallStaticAndroid(string className, string methodName, object[] args = null){
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic
			<AndroidJavaObject>("currentActivity");
			AndroidJavaClass javaClass = new AndroidJavaClass(className);
			activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>{
				if(args != null){
					javaClass.CallStatic(methodName, args);
				}else{
					javaClass.CallStatic(methodName);
				}
				
			}));
		}
	}

	/// <summary>
	/// Unlike the void overload, this calls the Java method synchronously on the current thread so
	/// its return value can be read. In the editor, for example, isPopWindowDataLoaded returns
	/// false.
	/// </summary>
	private static T CallStaticAndroid<T>(string className, string methodName, object[] args = null){
		T t = default(T);
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass javaClass = new AndroidJavaClass(className);
			if(args != null){
				t = javaClass.CallStatic<T>(methodName, args);
			}else{
				t = javaClass.CallStatic<T>(methodName);
			}
		}
		return t;
	}
}
