using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A pooled object of Flyweights. Two Flys are equal when they hold the same GameObject, so a
/// released object is found again in the idle list.
/// </summary>
public class Fly
{
	public GameObject go;

	public Fly()
	{
	}

	public Fly(GameObject go)
	{
		this.go = go;
	}

	public Image image
	{
		get { return go != null ? go.GetComponent<Image>() : null; }
	}

	public static implicit operator GameObject(Fly fly)
	{
		return fly != null ? fly.go : null;
	}

	public static explicit operator Image(Fly fly)
	{
		return fly != null ? fly.image : null;
	}

	public override bool Equals(object obj)
	{
		Fly other = obj as Fly;
		return other != null && ReferenceEquals(other.go, go);
	}

	public override int GetHashCode()
	{
		return go != null ? go.GetHashCode() : 0;
	}
}
