// Plays a player's part through the engine stand-in: one command a line (wait, frames, click,
// call, drag, type, pause, resume, quit, screen), as the README lists them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// Each instance answers one command at a time on its output, and the only state it keeps
	/// between commands is the pause flag.
	/// </summary>
	public class Player
	{
		/// <summary>
		/// Every reply goes here: unknown commands, refusals, caught errors and the screen listing.
		/// An error from a command is printed here, not thrown to the caller.
		/// </summary>
		private readonly TextWriter output;
		/// <summary>
		/// Set by pause and cleared by resume. Only Wait reads it, so frames, click and call still
		/// act while paused.
		/// </summary>
		private bool paused;

		public Player(TextWriter output)
		{
			this.output = output;
		}

		/// <summary>Starts the game as the device would: a save folder, the Root scene, its first second.</summary>
		public static void Start(string saveFolder)
		{
			Engine.Reset();
			Scenes.Register();
			Application.persistentDataPath = saveFolder;
			Application.LoadLevel("Root");
			Engine.Run(1f);
		}

		/// <summary>Runs one command line; false once the app has quit.</summary>
		public bool Execute(string line)
		{
			// Splits the line into the command word and everything after it. The rest is trimmed
			// below so that extra spaces before an argument don't reach it.
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines whose first word starts with # are skipped, and they still
			// count as running.
			if (words.Length == 0 || words[0].StartsWith("#"))
				return true;
			string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
			try
			{
				switch (words[0])
				{
				case "wait": Wait(Number(rest)); break;
				// The count is truncated toward zero: "frames 2.7" steps twice, and zero or a
				// negative count steps none.
				case "frames": for (int i = (int)Number(rest); i > 0; i--) Engine.Step(); break;
				case "click": Click(rest); break;
				case "call": Call(rest); break;
				case "drag": Drag(rest); break;
				case "type": Type(rest); break;
				case "pause":
					// Pausing sends focus lost before pause, and resume sends the two in reverse
					// order; each goes out through SendMessageToAll.
					paused = true;
					Engine.SendMessageToAll("OnApplicationFocus", false);
					Engine.SendMessageToAll("OnApplicationPause", true);
					break;
				case "resume":
					paused = false;
					Engine.SendMessageToAll("OnApplicationPause", false);
					Engine.SendMessageToAll("OnApplicationFocus", true);
					break;
				case "quit":
					// OnApplicationQuit goes out before Engine.Reset so that scripts still receive
					// it. Returning false tells Program to stop reading lines.
					Engine.SendMessageToAll("OnApplicationQuit");
					Engine.Reset();
					return false;
				case "screen": Screen(); break;
				default: output.WriteLine("unknown command: " + words[0]); break;
				}
			}
			catch (Exception e)
			{
				// Methods run by call throw wrapped in TargetInvocationException, so the inner
				// exception is printed to show the game's own error. The concatenation prints the
				// exception's full ToString, stack trace included.
				output.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e));
			}
			return true;
		}

		static float Number(string text)
		{
			// Invariant culture makes "0.5" parse the same under every locale. Text that is not a
			// number throws, and Execute prints that as an error.
			return float.Parse(text, CultureInfo.InvariantCulture);
		}

		// In the background no frames run, but the clock goes on.
		void Wait(float seconds)
		{
			if (paused)
				Thread.Sleep(TimeSpan.FromSeconds(seconds));
			else
				Engine.Run(seconds);
		}

		void Click(string path)
		{
			GameObject target = Engine.FindExisting(path);
			// Only the first Button on the object is used.
			Button button = target == null ? null : target.GetComponents<Button>().FirstOrDefault();
			if (button == null)
			{
				output.WriteLine("no button at " + path);
				return;
			}
			// Reachability is checked first, so a hidden or blocked button reports that reason
			// rather than its own state. A reachable button must be both enabled and interactable.
			string refusal = Unreachable(target);
			if (refusal == null && !(button.enabled && button.interactable))
				refusal = "the button is not interactable";
			if (refusal != null)
			{
				output.WriteLine("tap refused at " + path + ": " + refusal);
				return;
			}
			// The listeners are invoked directly; no pointer events are sent.
			button.onClick.Invoke();
		}

		// Why a touch could not reach this object, or null.
		static string Unreachable(GameObject target)
		{
			// Checks the object itself first, then each parent up to the root, so the nearest
			// blocking object is the one named. Only the first CanvasGroup and the first
			// GraphicRaycaster of each node count.
			if (!target.activeInHierarchy)
				return "it is not shown";
			for (Transform node = target.transform; node != null; node = node.parent)
			{
				CanvasGroup group = node.gameObject.GetComponents<CanvasGroup>().FirstOrDefault();
				if (group != null && !group.blocksRaycasts)
					return Engine.PathOf(node.gameObject) + " lets no taps through";
				GraphicRaycaster raycaster = node.gameObject.GetComponents<GraphicRaycaster>().FirstOrDefault();
				if (raycaster != null && !raycaster.enabled)
					return Engine.PathOf(node.gameObject) + " takes no taps";
			}
			return null;
		}

		void Call(string text)
		{
			// At most three parts: the type name, the method name, and the unsplit rest for the
			// arguments.
			string[] words = text.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length < 2)
			{
				output.WriteLine("usage: call TYPE METHOD [ARG...]");
				return;
			}
			// Matches the short type name among active objects in AllObjects order. With several
			// matching components, the first in depth-first order is called.
			MonoBehaviour component = AllObjects().Where(x => x.activeInHierarchy)
				.SelectMany(x => x.GetComponents<MonoBehaviour>())
				.FirstOrDefault(x => x.GetType().Name == words[0]);
			// Only public instance methods are found. GetMethod by name alone throws when the name
			// is overloaded, and Execute prints that error.
			MethodInfo method = component == null ? null : component.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance);
			if (method == null)
			{
				output.WriteLine("no " + words[0] + "." + words[1] + " on screen");
				return;
			}
			ParameterInfo[] parameters = method.GetParameters();
			string rest = words.Length > 2 ? words[2] : string.Empty;
			// A one-parameter method gets the whole rest with its spaces kept: "call X SetName
			// Tama Cat" passes "Tama Cat". Other methods get one word per parameter.
			string[] args = parameters.Length == 1 ? new[] { rest } : rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			object[] values = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				// Each word is converted to its parameter's type in invariant culture. A missing
				// word takes the declared default, else null. For (int count, bool loop = true)
				// and the input "3", the values are 3 and true.
				values[i] = i < args.Length && args[i].Length > 0
					? Convert.ChangeType(args[i], parameters[i].ParameterType, CultureInfo.InvariantCulture)
					: parameters[i].HasDefaultValue ? parameters[i].DefaultValue : null;
			}
			method.Invoke(component, values);
		}

		void Drag(string text)
		{
			string[] words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// The command needs exactly a path and a position; any other word count reports no
			// scroll view.
			GameObject target = words.Length == 2 ? Engine.FindExisting(words[0]) : null;
			ScrollRect scrollRect = target == null ? null : target.GetComponents<ScrollRect>().FirstOrDefault();
			if (scrollRect == null)
			{
				output.WriteLine("no scroll view at " + text);
				return;
			}
			string refusal = Unreachable(target);
			if (refusal != null)
			{
				output.WriteLine("drag refused at " + words[0] + ": " + refusal);
				return;
			}
			// The pointer data is blank and carries no positions. Begin-drag handlers run before
			// the position moves, drag and end-drag handlers after, and only handlers on the
			// target itself are called.
			PointerEventData eventData = new PointerEventData();
			MonoBehaviour[] handlers = target.GetComponents<MonoBehaviour>();
			foreach (IBeginDragHandler handler in handlers.OfType<IBeginDragHandler>())
				handler.OnBeginDrag(eventData);
			// This moves only the horizontal position: 0 is the left end, 1 the right end and 0.5
			// the middle.
			scrollRect.horizontalNormalizedPosition = Number(words[1]);
			foreach (IDragHandler handler in handlers.OfType<IDragHandler>())
				handler.OnDrag(eventData);
			foreach (IEndDragHandler handler in handlers.OfType<IEndDragHandler>())
				handler.OnEndDrag(eventData);
		}

		void Type(string text)
		{
			TouchScreenKeyboard keyboard = TouchScreenKeyboard.Opened;
			if (keyboard == null || !keyboard.active)
			{
				output.WriteLine("no keyboard is open");
				return;
			}
			// Appends to what the keyboard already holds rather than replacing it.
			keyboard.text += text;
		}

		// The scene's name, then every shown text and tappable button.
		void Screen()
		{
			output.WriteLine("[" + Application.loadedLevelName + "]");
			foreach (GameObject node in AllObjects().Where(x => x.activeInHierarchy))
			{
				// A node with shown, non-empty text is listed as that text and never also as a
				// button. Otherwise it is listed as a button when any of its Buttons is
				// interactable and a tap could reach it.
				Text text = node.GetComponents<Text>().FirstOrDefault();
				if (text != null && text.isActiveAndEnabled && !string.IsNullOrEmpty(text.text))
					output.WriteLine(Engine.PathOf(node) + ": " + text.text);
				else if (node.GetComponents<Button>().Any(x => x.interactable) && Unreachable(node) == null)
					output.WriteLine(Engine.PathOf(node) + ": [button]");
			}
		}

		/// <summary>
		/// Walks the roots in Engine.Roots order, each one parent first, then its children in child
		/// order. This order decides which component call picks and the order in which screen
		/// prints.
		/// </summary>
		static IEnumerable<GameObject> AllObjects()
		{
			foreach (GameObject root in Engine.Roots())
				foreach (GameObject node in WithChildren(root.transform))
					yield return node;
		}

		/// <summary>
		/// Lazy and recursive: nothing is visited until the sequence is enumerated, and the tree is
		/// read afresh on each enumeration.
		/// </summary>
		static IEnumerable<GameObject> WithChildren(Transform node)
		{
			yield return node.gameObject;
			for (int i = 0; i < node.childCount; i++)
				foreach (GameObject child in WithChildren(node.GetChild(i)))
					yield return child;
		}
	}
}
