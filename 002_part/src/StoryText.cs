using System;
using UnityEngine;

/// <summary>
/// The story's text, scrolling up at speed units a second from where it was placed.
/// </summary>
[Serializable]
public class StoryText : MonoBehaviour
{
	public float speed;

	private Vector3 startPosition;

	public virtual void Awake()
	{
		startPosition = transform.localPosition;
	}

	/// <summary>
	/// Puts the text back at its start, so the story scrolls from the beginning.
	/// </summary>
	public virtual void reset()
	{
		transform.localPosition = startPosition;
	}

	public virtual void Update()
	{
		Vector3 position = transform.localPosition;
		position.y += speed * Time.deltaTime;
		transform.localPosition = position;
	}
}
