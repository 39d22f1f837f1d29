// Stand-in for the 2D Toolkit sprite plug-in (tk2dSprite, tk2dTextMesh, tk2dSpriteAnimator). There is no art:
// a sprite is its name and colour, and a clip has no frames, so it ends as soon as it is played.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSpriteAnimationClip
{
	public string name;
}

public class tk2dSprite : MonoBehaviour
{
	string m_sprite = "";

	public Color color = Color.white;
	public tk2dSpriteDefinition CurrentSprite { get { return new tk2dSpriteDefinition { name = m_sprite }; } }
	public void SetSprite(string name) { m_sprite = name; }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public void Commit() { }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	string m_clip = "";

	public float ClipFps;
	public bool Playing { get { return false; } }
	public tk2dSpriteAnimationClip CurrentClip { get { return new tk2dSpriteAnimationClip { name = m_clip }; } }
	public void Play(string name) { m_clip = name; }
	public void Pause() { }
	public void SetFrame(int frame) { }
}
