// Stand-in for the Unity engine: assets from the Resources folder beside the program (prefab files,
// tables and texts); what has no file is built from the script class of its name or a blank placeholder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

		static string Root
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		public static Object Load(string path)
		{
			return Load<GameObject>(path);
		}

		/// <summary>The same asset object for the same path.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string key = (typeof(T) == typeof(TextAsset) || typeof(T) == typeof(AudioClip) ? typeof(T).Name : "") + ":" + path;
			if (!s_Cache.TryGetValue(key, out Object asset))
				s_Cache[key] = asset = Make(path, typeof(T));
			return asset as T;
		}

		/// <summary>Every asset of that type in the folder and below it, by file name.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string[] kinds = typeof(T) == typeof(TextAsset) ? new[] { ".json", ".txt" } : new[] { ".prefab" };
			string folder = Path.Combine(Root, path);
			if (!Directory.Exists(folder))
				return new T[0];
			return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Where(f => kinds.Contains(Path.GetExtension(f))).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => Load<T>(Path.GetRelativePath(Root, f)[..^Path.GetExtension(f).Length].Replace('\\', '/'))).Distinct().ToArray();
		}

		/// <summary>Done on the next frame.</summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation { m_DoneFrame = Time.s_Frame + 1 };
		}

		internal static void Clear()
		{
			s_Cache.Clear();
		}

		static Object Make(string path, Type type)
		{
			string name = Path.GetFileName(path);
			string file = Path.Combine(Root, path);
			if (type == typeof(TextAsset))
			{
				string text = new[] { file + ".json", file + ".txt" }.FirstOrDefault(File.Exists);
				return text == null ? null : new TextAsset(name, File.ReadAllText(text));
			}
			if (type == typeof(AudioClip))
				return new AudioClip(name);
			if (File.Exists(file + ".prefab"))
				return Parse(File.ReadAllLines(file + ".prefab"));
			Type script = FindType(name);
			if (script != null && script.IsSubclassOf(typeof(MonoBehaviour)))
				return Build(name, script);
			GameObject art = new GameObject(name, true);
			art.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
			art.AddComponent<Animator>();
			return art;
		}

		/// <summary>The engine, UI or game component class of that simple name, from the loaded assemblies.</summary>
		internal static Type FindType(string name)
		{
			if (!s_Types.TryGetValue(name, out Type type))
			{
				type = AppDomain.CurrentDomain.GetAssemblies()
					.Where(a => a == typeof(Object).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == typeof(Object).Assembly.GetName().Name))
					.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name && !t.IsAbstract && t.IsSubclassOf(typeof(Component)));
				if (type != null)
					s_Types[name] = type;
			}
			return type;
		}

		static Object Blank(Type type, string name)
		{
			return type == typeof(Sprite) ? new Sprite(name) : new Material(name);
		}

		/// <summary>An object of that name with that script, wired as a saved prefab would be.</summary>
		internal static GameObject Build(string name, Type script)
		{
			GameObject go = new GameObject(name, true);
			Wire(go.AddComponent(script));
			return go;
		}

		/// <summary>
		/// A prefab file: one object a line, two spaces of indent a level, "Name" or "Name: Component ...",
		/// "field=value" after a component for a value it holds, a '!' after the name for an object that starts inactive, '#' for comments.
		/// </summary>
		static GameObject Parse(string[] lines)
		{
			List<GameObject> path = new List<GameObject>();
			foreach (string raw in lines)
			{
				string line = raw.Split('#')[0];
				if (line.Trim().Length == 0)
					continue;
				int depth = (line.Length - line.TrimStart(' ').Length) / 2;
				string[] parts = line.Split(':');
				string name = parts[0].Trim();
				GameObject go = new GameObject(name.TrimEnd('!'), true) { m_Active = !name.EndsWith("!") };
				if (depth > 0)
					go.transform.SetParent(path[depth - 1].transform);
				path.RemoveRange(depth, path.Count - depth);
				path.Add(go);
				Component last = null;
				if (parts.Length > 1)
					foreach (string word in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
					{
						string[] value = word.Split('=');
						FieldInfo field = value.Length > 1 ? last.GetType().GetField(value[0]) : null;
						if (field != null)
							field.SetValue(last, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value[1]) : Convert.ChangeType(value[1], field.FieldType, CultureInfo.InvariantCulture));
						else
							last = go.AddComponent(FindType(word) ?? throw new ArgumentException("no component class " + word));
					}
			}
			foreach (Component c in path[0].GetComponentsInChildren<Component>(true))
				Wire(c);
			return path[0];
		}

		/// <summary>
		/// Fills a game component's public fields as a saved prefab holds them: objects and components
		/// by the name of the field, lists from the children of the object of that name, blank art.
		/// </summary>
		static Component Wire(Component c)
		{
			if (c.GetType().Assembly == typeof(Object).Assembly)
				return c;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.IsInitOnly || f.IsDefined(typeof(HideInInspector)))
					continue;
				Type type = f.FieldType;
				Type item = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
				Transform found = Descendant(c.transform, f.Name);
				if (type == typeof(Sprite) || type == typeof(Material))
					f.SetValue(c, Blank(type, f.Name));
				else if (IsPart(type))
					f.SetValue(c, found != null ? Part(found.gameObject, type) : Owner(c.transform, type) ?? Part(NewChild(c, f.Name), type));
				else if (item != null && IsPart(item))
				{
					Object[] parts = found == null ? new Object[0] : found.m_Children.Select(t => Part(t.gameObject, item)).ToArray();
					Array array = Array.CreateInstance(item, parts.Length);
					Array.Copy(parts, array, parts.Length);
					f.SetValue(c, type.IsArray ? array : Activator.CreateInstance(type, array));
				}
			}
			return c;
		}

		static bool IsPart(Type type)
		{
			return type == typeof(GameObject) || type == typeof(Sprite) || type == typeof(Material) || type.IsSubclassOf(typeof(Component));
		}

		/// <summary>The object itself, its component of that type (added and wired when missing), or blank art named after it.</summary>
		static Object Part(GameObject go, Type type)
		{
			if (type == typeof(GameObject))
				return go;
			if (type == typeof(Sprite) || type == typeof(Material))
				return Blank(type, go.name);
			return go.GetComponent(type) ?? Wire(go.AddComponent(type));
		}

		/// <summary>A game script of that type on the object or above it: a field of an owner's type points back at it.</summary>
		static Object Owner(Transform t, Type type)
		{
			for (; t != null && type.Assembly != typeof(Object).Assembly; t = t.parent)
				if (t.gameObject.GetComponent(type) is Component c)
					return c;
			return null;
		}

		static GameObject NewChild(Component c, string name)
		{
			GameObject child = new GameObject(name, true);
			child.transform.SetParent(c.transform);
			return child;
		}

		static Transform Descendant(Transform t, string name)
		{
			foreach (Transform child in t.m_Children)
			{
				Transform found = child.name == name ? child : Descendant(child, name);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
