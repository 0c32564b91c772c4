/*
 * Extension methods for MonoBehaviours, UI images and message lists. The delegate overloads pass
 * the delegate's method name to Unity's string-based invoke calls. The parameterized Invoke finds
 * a method by reflection and runs it from a delayed coroutine. The prefab helpers instantiate a
 * component under the calling script only when IsPrefab finds it outside the scene.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Reflection;
using XDR;

public static class Extensions
{
	#region Options
	/// <summary>
	/// The Method-based overloads use only the name of the delegate's target method, so that method
	/// must exist on the script itself.
	/// </summary>
	public delegate void Method();

	// Invoke(Method, float)
	public static void Invoke(this MonoBehaviour script, Method del, float delay)
	{
		script.Invoke(del.Method.Name, delay);
	}

	static IEnumerator _Wait(float dur, Method del)
	{
		yield return new WaitForSeconds(dur);
		del();
	}

	// Invoke
	public static void Invoke(this MonoBehaviour script, string method, float delay, params object[] parameters)
	{
		var type = script.GetType();
		// The argument types pick the overload, so every parameter must be non-null; for example
		// ("Move", 1f, 3, "a") looks up Move(int, string).
		var parameterTypes = Array.ConvertAll(parameters, arg => arg.GetType());
		var methodInfo = type.GetMethod(method, parameterTypes);

		// When no method matches, nothing runs and no coroutine is started.
		if (methodInfo == null)
			return;

		script.StartCoroutine(
			_Wait(
				delay,
				new Method(() => methodInfo.Invoke(script, parameters))
			)
		);
	}

	public static void InvokeRepeating(this MonoBehaviour script, Method del, float delay, float interval)
	{
		script.InvokeRepeating(del.Method.Name, delay, interval);
	}

	public static void CancelInvoke(this MonoBehaviour script, Method del)
	{
		script.CancelInvoke(del.Method.Name);
	}

	public static bool IsInvoking(this MonoBehaviour script, Method del)
	{
		return script.IsInvoking(del.Method.Name);
	}
	#endregion
	#region Prefabs
	public static bool IsPrefab (this Component com)
	{
		if(!com)
			return false;

		var root = com.transform;
		
		while(root.parent)
			root = root.parent;
		
		// The leading slash makes Find search only root objects. An object outside any loaded
		// scene gives null, which differs from root, so it counts as a prefab.
		var rootGo = GameObject.Find("/"+root.name);
		
		return rootGo != root.gameObject;
	}

	public static void AllocatePrefab<T> (this MonoBehaviour script, T field, out T outField) where T:Component
	{
		if(field.IsPrefab())
		{
			outField = UnityEngine.Object.Instantiate<T>(field);
			outField.transform.SetParent(script.transform);
		}
		else
		{
			DebugLog.Warning(field+" is not a prefab.");
			outField = null;
		}
	}

	public static void AllocatePrefab<T> (this MonoBehaviour script, ref T field) where T:Component
	{
		if(field.IsPrefab())
		{
			field = UnityEngine.Object.Instantiate<T>(field);
			field.transform.SetParent(script.transform);
		}
		else
		{
			DebugLog.Warning(field+" is not a prefab.");
		}
	}

	public static void AllocatePrefab<T> (this MonoBehaviour script, ref T field, Vector3 position) where T:Component
	{
		// Unlike the plain ref overload, a field that is not a prefab is left unchanged and no
		// warning is logged.
		if(script && field.IsPrefab())
		{
			script.AllocatePrefab<T>(ref field);
			field.transform.localPosition = position;
		}
	}

	public static void SetTexture(this RawImage image, string path)
	{
		Texture2D texture = Resources.Load(path) as Texture2D;
		if(texture != null)
		{
			image.texture = texture;
		}
	}

	public static void SetPhoto(this RawImage image, string path)
	{
		Texture2D texture = Resources.Load(path) as Texture2D;

		if (texture == null) {
			// CountryIndex 1 selects the _CN variant of the default profile background.
			if(GlobalData.CountryIndex == 1)
			{
				texture = Resources.Load("Images/Photo/profile_bg_CN") as Texture2D;
			}
			else
			{
				texture = Resources.Load("Images/Photo/profile_bg") as Texture2D;
			}
		}


			
		image.texture = texture;
	}

	public static void AlternateTexture(this RawImage image, Texture2D newTexture)
	{
		if (newTexture == null)
			return;

		Texture oldTexture = image.texture;

		// Only an unnamed texture, such as one created at runtime, is destroyed, so named assets
		// are kept.
		if (null != oldTexture && string.IsNullOrEmpty(oldTexture.name))
			UnityEngine.Object.Destroy(oldTexture);

		image.texture = newTexture;

		image.uvRect = new Rect(0, 0, 1, 1);
	}

	#endregion

	//loading Button for button clicking
	public static void WaitForResponse(this MonoBehaviour sctipt, Button button, float time)
	{
		sctipt.StartCoroutine(_WaitForResponse(button, time));
	}

	private static IEnumerator _WaitForResponse(Button button, float time)
	{
		button.interactable = false;

		yield return new WaitForSeconds(time);

		button.interactable = true;
	}

	public static T GetMessage<T>(this IEnumerable<IMessage> messages) where T : IMessage
	{
		// Returns the first message of type T, or default(T) when none matches.
		var found = messages.FirstOrDefault(m => m is T);
		var result = found is T ? (T)found : default(T);

		return result;
	}
}
