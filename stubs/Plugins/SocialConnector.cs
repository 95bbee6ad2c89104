// Stand-in for the SocialConnector share plug-in, not the real one: no share sheet opens; it
// prints the text and the image it was given.
using UnityEngine;

public class SocialConnector
{
	public static void Share(string text, string url, string textureUrl)
	{
		Debug.Log("[SocialConnector] share: " + text + " | image: " + textureUrl);
	}
}
