/*
 * The context made once at start and kept across scene loads. It holds the load command of every
 * scene and runs the start command, which opens the title.
 */
using UnityEngine;

public class RootContext : BaseContext
{
	public static RootContext Instance;

	public LoadSceneCommand titleLoadCommand = new LoadSceneCommand("Title");
	public LoadSceneCommand storyLoadCommand = new LoadSceneCommand("Story");
	public LoadSceneCommand workingLoadCommand = new LoadSceneCommand("Working");
	public LoadSceneCommand illustratedBookLoadCommand = new LoadSceneCommand("IllustratedBook");
	public LoadSceneCommand equipmentLoadCommand = new LoadSceneCommand("Equipment");
	public LoadSceneCommand recordLoadCommand = new LoadSceneCommand("Record");

	private void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	private void Start()
	{
		new RootStartCommand().Excute();
	}
}
