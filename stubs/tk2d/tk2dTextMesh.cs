// Stand-in for 2D Toolkit's text mesh: the screen shows the text as of the last Commit.
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dTextMesh : MonoBehaviour
{
    public string text = string.Empty;
    public Color color = new Color(1, 1, 1, 1);

    /// <summary>
    /// For the host: the text shown.
    /// </summary>
    public string CommittedText { get; private set; } = string.Empty;

    public void Commit()
    {
        CommittedText = text;
    }
}
