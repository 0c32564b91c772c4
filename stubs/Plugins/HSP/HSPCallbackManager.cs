// Stand-in for the HSP SDK's callback receiver (NE.Hsp.HSPCallbackManager): the component that HSPUnityPluginController
// puts on the HSP game object, where the native side's answers arrive. HspNativeBridge posts each answer here; Update
// runs them on the main thread, one frame later at the earliest. Without this component nothing is delivered, as
// with the native side. See README.md.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NE.Hsp
{
	public class HSPCallbackManager : MonoBehaviour
	{
		static readonly Queue<Action> answers = new Queue<Action>();
		static int instances;

		public static void Post(Action answer)
		{
			lock (answers) answers.Enqueue(answer);
			if (instances == 0) Debug.LogWarning("[HSP stand-in] an answer waits for the HSP game object (HSPUnityPluginController)");
		}

		void Awake() { instances++; }

		void OnDestroy() { instances--; }

		void Update()
		{
			int n;
			lock (answers) n = answers.Count;
			for (int i = 0; i < n; i++)
			{
				Action answer;
				lock (answers) answer = answers.Dequeue();
				try { answer(); }
				catch (Exception e) { Debug.LogError(e); }
			}
		}
	}
}
