// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the host registers a builder
// for each scene name; LoadScene takes effect at the end of the frame, destroying every object not
// kept by DontDestroyOnLoad and building the named scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static string pending;

		public static void Register (string name, Action build) => builders [name] = build;

		public static void LoadScene (string sceneName) => pending = sceneName;

		internal static void Clear ()
		{
			builders.Clear ();
			pending = null;
		}

		internal static void LoadPending ()
		{
			if (pending == null)
				return;
			string name = pending;
			pending = null;
			foreach (var o in Engine.objects.Where (o => !o.kept && o.transform.parent == null).ToList ())
				Engine.Destroy (o);
			Console.WriteLine ("[scene] " + name);
			builders [name] ();
		}
	}
}
