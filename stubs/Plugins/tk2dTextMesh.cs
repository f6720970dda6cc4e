// Stand-in for 2D Toolkit's tk2dTextMesh (not its code): draws nothing, and keeps the text that was
// shown at the last Commit.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";

	public string shownText { get; private set; }

	public void Commit()
	{
		shownText = text;
	}
}
