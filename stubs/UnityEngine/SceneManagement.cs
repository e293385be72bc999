// Stand-in for Unity's scene manager and player loop (namespace UnityEngine.SceneManagement):
// loads the build scenes that the host gives and runs its frames, calling the messages by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Not in Unity, which reads them from the build: the builder of each build index's scene.
		public static Action[] sceneBuilders;
		internal static List<GameObject> objects = new List<GameObject>();
		static int pending = -1;
		static AsyncOperation loading;
		static bool waking;

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			pending = sceneBuildIndex;
			return loading = new AsyncOperation();
		}

		public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex);

		// One frame, as the host runs it: a pending scene load, Start, Update, coroutines, LateUpdate.
		public static void RunFrame()
		{
			if (pending >= 0) {
				objects.ForEach(g => g.destroyed = true);
				objects.Clear();
				waking = true;
				sceneBuilders[pending]();
				waking = false;
				pending = -1;
				loading.isDone = true;
				Wake();
			}
			for (MonoBehaviour b; (b = Behaviours().FirstOrDefault(x => !x.started)) != null; ) {
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in Behaviours().ToList())
				b.Send("Update");
			foreach (MonoBehaviour b in Behaviours().ToList())
				b.routines.RemoveAll(r => !r.MoveNext());
			foreach (MonoBehaviour b in Behaviours().ToList())
				b.Send("LateUpdate");
		}

		// Awake of every active behaviour that has not had it.
		internal static void Wake()
		{
			if (waking)
				return;
			waking = true;
			for (MonoBehaviour b; (b = Behaviours().FirstOrDefault(x => !x.awoken)) != null; ) {
				b.awoken = true;
				b.Send("Awake");
			}
			waking = false;
		}

		static IEnumerable<MonoBehaviour> Behaviours() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>();
	}
}
